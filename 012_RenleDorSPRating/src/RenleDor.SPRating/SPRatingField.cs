/*
 * Text field type whose rendering is handed to SPRatingFieldControl; both constructors only pass
 * their arguments to SPFieldText.
 */
using Microsoft.SharePoint;
using Microsoft.SharePoint.Security;
namespace RenleDor.SPRating
{
    /// <summary>
    /// Crée un champs de note SharePoint.
    /// </summary>
    public class SPRatingField : SPFieldText
    {
        #region Class
        public SPRatingField(SPFieldCollection fields, string fieldName) : base(fields, fieldName)
        {
        }

        public SPRatingField(SPFieldCollection fields, string typeName, string displayName) 
            : base(fields, typeName, displayName)
        {
        }
        #endregion

        #region Commands

        /// <summary>
        /// Each read builds a new SPRatingFieldControl and binds it to this field through the
        /// internal name, not the display name.
        /// </summary>
        public override Microsoft.SharePoint.WebControls.BaseFieldControl FieldRenderingControl
        {
            get
            {
                
                    Microsoft.SharePoint.WebControls.BaseFieldControl control = new SPRatingFieldControl();
                    control.FieldName = this.InternalName;
                    return control;
               
            }
        }
        #endregion
    }
}
