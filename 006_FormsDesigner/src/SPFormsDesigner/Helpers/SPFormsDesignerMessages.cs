/*
 * Resolves a resource key to its localized text from the SPFormsDesigner resource file, in the
 * given language, through a "$Resources:" expression.
 */
using Microsoft.SharePoint.Utilities;

namespace SPFormsDesigner.Helpers
{
    public static class SPFormsDesignerMessages
    {

        public static string GetTranslatedMessage(string key, uint language)
        {
            return SPUtility.GetLocalizedString("$Resources:" + string.Format("{0}", key), "SPFormsDesigner", language);
        }

    }
}
