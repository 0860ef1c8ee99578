namespace RenleDor.SharePoint.AppFabric.Layouts.RenleDor.SharePoint.AppFabric
{
    public partial class AppFabricWrapperConfigurationPage
    {
        protected global::System.Web.UI.WebControls.Button m_updateButtonTop;

        protected global::System.Web.UI.WebControls.Label ErrorLabel;

        protected global::System.Web.UI.UserControl InputFormControl4;

        protected global::System.Web.UI.WebControls.TextBox CacheNameTxt;

        protected global::System.Web.UI.UserControl InputFormControl1;

        protected global::System.Web.UI.WebControls.CheckBox EnableLocalCache;

        protected global::System.Web.UI.WebControls.TextBox LocalCacheTimeout;

        protected global::System.Web.UI.UserControl NotificationPolicy;

        protected global::System.Web.UI.WebControls.CheckBox NotificationPolicyEnabled;

        protected global::System.Web.UI.WebControls.TextBox NotificationPolling;

        protected global::System.Web.UI.UserControl InputFormControl2;

        protected global::System.Web.UI.WebControls.TextBox AppFabricServers;

        protected global::System.Web.UI.UserControl InputFormControl3;

        protected global::System.Web.UI.WebControls.TextBox AppFabricServerPort;

        protected global::System.Web.UI.UserControl InputAutoDetect;

        protected global::System.Web.UI.WebControls.Button AutoDetectBtn;
    }
}
