/*
 * Holds the string names the forms designer uses: property keys for per-form layouts stored on a
 * list's root folder, markers placed inside those layouts, and resource keys for localized
 * interface text.
 */
namespace SPFormsDesigner.Helpers
{
    public static class SPFormsDesignerConstants
    {
        public const string ListFieldMatrix = "ListFieldMatrix";
        public const string Attachments = "Attachments";
        public const string ListParameter = "List";
        /// <summary>
        /// Root-folder property names for the display, edit and new form layouts. CustomFields
        /// reads these same literal names according to the form mode.
        /// </summary>
        public const string ListFieldMatrixProp = "ListFieldMatrix";
        public const string ListFieldMatrixPropEdit = "ListFieldMatrixEdit";
        public const string ListFieldMatrixPropNew = "ListFieldMatrixNew";

        /// <summary>
        /// Markers inside layout entries: when CustomFields renders, a title-column entry becomes a
        /// section heading and a label entry becomes an explicit label cell.
        /// </summary>
        public const string TitleColumn = "_TitleColumn_";
        public const string LabelIncluded = "_Lbl_";
        public const string UseRegularFieldDescription = "UseRegularFieldDescription";

        public const string Close = "Close";
        public const string Delete = "Delete";
        public const string Submit = "Submit";
        public const string Cancel = "Cancel";
        public const string DesignFormFields = "DesignFormFields";
        public const string DisplayForm = "DisplayForm";
        public const string NewForm = "NewForm";
        public const string EditForm = "EditForm";
        public const string InsertTitle = "InsertTitle";
        public const string SameLayout = "SameLayout";
        public const string ResetToDefaults = "ResetToDefaults";

        public const string MandatoryFields = "MandatoryFields";
        public const string DragDropMsg1 = "DragDropMsg1";
        public const string DragDropMsg2 = "DragDropMsg2";
        public const string DragDropMsg3 = "DragDropMsg3";
    }
}
