/*
 * Holds the string keys shared by the helper and the page: the resource key for the missing-source
 * message, the query string name, the full type names that WebPartHelper matches web parts
 * against, and the column names that tie the web part table's columns to its rows.
 */
namespace RenleDor.XsltHelper.Helpers
{
    public class Constants
    {
        //General Messages
        public const string InvalidPage = "InvalidSourcePage";
        
        //querystring parameters
        public const string SourceQueryStringParameter = "Source";

        //Webpart Types
        public const string BusinessDataListWebPart = "Microsoft.SharePoint.Portal.WebControls.BusinessDataListWebPart";
        /// <summary>
        /// These must equal the runtime type's full name exactly, because the switch compares
        /// strings; a type with any other name is not matched.
        /// </summary>
        public const string BusinessDataDetailsWebPart = "Microsoft.SharePoint.Portal.WebControls.BusinessDataDetailsWebPart";
        public const string BusinessDataAssociationWebPart = "Microsoft.SharePoint.Portal.WebControls.BusinessDataAssociationWebPart";
        public const string ContentByQueryWebPart = "Microsoft.SharePoint.Publishing.WebControls.ContentByQueryWebPart";

        //data column names for webpart datatable
        public const string WpId = "WpId";
        public const string Title = "Title";
        public const string XSL = "XSL";
        public const string XSLLink = "XSLLink";
        public const string Params = "Params";
    }
}
