namespace RenleDor.SPRating.Layouts.RenleDor.SPRating
{
    public partial class ItemReport
    {
        protected global::System.Web.UI.HtmlControls.HtmlTable VoteTable;

        protected global::System.Web.UI.WebControls.Label VoteValue;

        protected global::System.Web.UI.WebControls.Panel HeaderToolBarPanel;

        protected global::System.Web.UI.WebControls.Label ErrorLabel;

        protected global::System.Web.UI.WebControls.Panel VoteData;

        protected global::Microsoft.SharePoint.WebControls.EncodedLiteral EncodedLiteral2;
    }
}
