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
        int r;
        [DataMember]
        public int RatingAverage
        {
            get { return r; }
            set { r = value; }
        }
        int s;
        [DataMember]
        public int RatingCount
        {
            get { return s; }
            set { s = value; }
        }
    }
}
