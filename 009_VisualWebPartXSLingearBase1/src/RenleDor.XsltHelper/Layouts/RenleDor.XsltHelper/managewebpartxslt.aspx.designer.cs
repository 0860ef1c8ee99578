namespace RenleDor.XsltHelper.Layouts.RenleDor.XsltHelper
{
    public partial class managewebpartxslt
    {
        protected global::System.Web.UI.UpdatePanel PageWebPartsUpdatePanel;

        protected global::System.Web.UI.WebControls.Label ErrorLabel;

        protected global::System.Web.UI.WebControls.Repeater PageWebParts;

        protected global::System.Web.UI.WebControls.Label NoWebParts;
    }
}
