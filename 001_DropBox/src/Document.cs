using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.ComponentModel;
using System.Windows.Media.Imaging;
using System.Windows.Resources;

namespace DropBox
{
    //Created defined class to receive the databinding in Listbox
    public class Document : INotifyPropertyChanged
    {

        //In order to use the Notifications, it needs to implement the declaration
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// These plain properties raise no PropertyChanged, so changing them after binding does not
        /// refresh the list.
        /// </summary>
        public string DocumentId { get; set; }
        public string DocumentName { get; set; }
        public string DocumentType { get; set; }
        public string DocumentLink { get; set; }
        public string DocumentCreated { get; set; }
        public long DocumentSize { get; set; }
        public string ConfidentialityLevel { get; set; }
        public SolidColorBrush DocumentColor { get; set; }

        //Implement Notification to be used, attach to the Listbox
        private string _LikeStatus;
        public string LikeStatus
        {
            get { return _LikeStatus; }
            set
            {
                _LikeStatus = value;
                // The name must match the property exactly, or bound controls will not update.
                NotifyPropertyChanged("LikeStatus");
            }
        }

        //Implement Notification to be used, attach to the Listbox
        private BitmapImage _LikeImage;
        public BitmapImage LikeImage
        {
            get { return _LikeImage; }
            set
            {
                _LikeImage = value;
                NotifyPropertyChanged("LikeImage");
            }
        }

        //Implement Notification to be used, attach to the Listbox
        private Cursor _LikeCursor;
        public Cursor LikeCursor
        {
            get { return _LikeCursor; }
            set
            {
                _LikeCursor = value;
                NotifyPropertyChanged("LikeCursor");
            }
        }

        /// <summary>
        /// Public, so callers can raise a notification for any property name.
        /// </summary>
        public void NotifyPropertyChanged(String propertyname)
        {
            // PropertyChanged stays null until a binding subscribes, so raising it earlier is
            // skipped.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyname));
            }
        }
    }

    /// <summary>
    /// Has no change notification, so set the values before binding.
    /// </summary>
    public class MyLikes
    {

        public BitmapImage Picture { get; set; }
        public string ItemCount { get; set; }
        public string DropBoxUrl { get; set; }
        public string DropBoxName { get; set; }
    }
}
