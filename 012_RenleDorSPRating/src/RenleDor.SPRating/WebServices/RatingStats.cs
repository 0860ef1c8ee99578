/*
 * Serializable result carrying a rating average and a rating count as whole numbers. It is marked
 * as a data contract, so both properties are serialized under their own names.
 */
using Microsoft.SharePoint;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Microsoft.SharePoint.WebControls;
using Microsoft.SharePoint.WebPartPages;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.Web;
using RenleDor.Helpers; 
using RenleDor.WebControls;

namespace RenleDor.WebServices
{
    [DataContract]
    public class RatingStats
    {
        int _RatingAverage;
        [DataMember]
        public int RatingAverage
        {
            get { return _RatingAverage; }
            set { _RatingAverage = value; }
        }
        int _RatingCount;
        [DataMember]
        public int RatingCount
        {
            get { return _RatingCount; }
            set { _RatingCount = value; }
        }
    }
}
