/*
 * Holds a list's identifier string and title as plain get/set properties with no validation; both
 * are null until assigned.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace PictureGallery
{
    public class PictureListItem
    {

        private string _listGUID;

        public string ListGuid
        {
            get { return _listGUID; }
            set { _listGUID = value; }
        }
    
        /// <summary>
        /// Backs ListTitle despite its different name.
        /// </summary>
        private string title;

        public string ListTitle
        {
            get { return title; }
            set { title = value; }
        }
    

       
    }
}
