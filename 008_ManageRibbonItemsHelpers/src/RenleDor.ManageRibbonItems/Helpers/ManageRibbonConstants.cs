/*
 * Holds the string keys shared by the menu controls, the helper and the settings page. These are
 * the ids of menu items that can be hidden, the HideRibbon and ApplyToListViews flags stored among
 * them, and the name of the root-folder property that holds the list of hidden ids.
 */
namespace RenleDor.ManageRibbonItems.Helpers
{
    public static class ManageRibbonConstants
    {
        public const string HideRibbon = "HideRibbon";
        public const string ShowInGrid = "ShowInGrid";
        /// <summary>
        /// Holds the string "ShowInGrid"; the id stored and checked for the grid button is the
        /// literal "EditInGridButton" in ActionsIds and ActionsMenu, not this constant.
        /// </summary>
        public const string EditInGridButton = "ShowInGrid";
        public const string ChangeOrder = "ChangeOrder";
        public const string OpenInExplorer = "OpenInExplorer";
        public const string ShowInStdViewButton = "ShowInStdViewButton";
        public const string SubscribeButton = "SubscribeButton";
        public const string NewRowButton = "NewRowButton";
        public const string TaskPaneButton = "TaskPaneButton";
        public const string TotalsButton = "TotalsButton";
        public const string RefreshDataButton = "RefreshDataButton";
        public const string ExportToSpreadsheet = "ExportToSpreadsheet";
        public const string ExportToDatabase = "ExportToDatabase";
        public const string DiagramButton = "DiagramButton";
        public const string ViewRSS = "ViewRSS";
        public const string AddToMyLinksButton = "AddToMyLinksButton";
        public const string OfflineButton = "OfflineButton";
        public const string New0 = "New0";
        public const string NewFolder = "NewFolder";
        public const string Upload = "Upload";
        public const string MultipleUpload = "MultipleUpload";
        public const string ManageRibbonItems = "ManageRibbonItems";
        public const string ManageRibbonProperty = "ManageRibbonProperty";
        public const string ApplyToListViews = "ApplyToListViews";
        

    }
}
