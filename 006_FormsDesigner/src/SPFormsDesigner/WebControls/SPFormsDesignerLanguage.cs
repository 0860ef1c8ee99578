/*
 * Writes the localized text for the key set in LanguageKey, in the current web's language, and
 * writes nothing when no key was set.
 */
using System.Web.UI;
using Microsoft.SharePoint;
using SPFormsDesigner.Helpers;
namespace SPFormsDesigner.WebControls
{
    public class SPFormsDesignerLanguage : System.Web.UI.WebControls.WebControl
    {
        private string _LanguageKey = null;
        /// <summary>
        /// Write-only; Render is the only reader of the stored key.
        /// </summary>
        public string LanguageKey
        {
            set
            {
                _LanguageKey = value;
            }
        }
        protected override void Render(HtmlTextWriter writer)
        {
            if (_LanguageKey != null)
            {
                writer.Write(SPFormsDesignerMessages.GetTranslatedMessage(_LanguageKey, SPContext.Current.Web.Language));
            }
        }
    }
}
