namespace RenleDor.ManageRibbonItems.Layouts.RenleDor.ActionsMenu
{
    public partial class ActionsMenuSettingsPage
    {
        protected System.Web.UI.WebControls.Label Label1;

        protected System.Web.UI.WebControls.Literal LitSelectAll;

        protected System.Web.UI.WebControls.Literal LitUnSelectAll;

        protected System.Web.UI.WebControls.PlaceHolder ApplyOnlyToListviewInstances;

        protected System.Web.UI.UserControl InputFormSection1;

        protected System.Web.UI.WebControls.CheckBox ApplyToListViews;

        protected System.Web.UI.WebControls.PlaceHolder ActionItemsPlaceHolder;

        protected System.Web.UI.UserControl InputFormSection2;

        protected System.Web.UI.WebControls.CheckBoxList ActionsItems;

        protected System.Web.UI.UserControl ButtonSection1;

        protected System.Web.UI.WebControls.Button Btn;

        protected System.Web.UI.WebControls.Label Error;
    }
}
