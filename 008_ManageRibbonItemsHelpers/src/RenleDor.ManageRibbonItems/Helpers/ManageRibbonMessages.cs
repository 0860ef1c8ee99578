/*
 * Looks up a localized string by prefixing the key with "$Resources:" and resolving it from the
 * ManageRibbonItems resource file in the given language.
 */
namespace RenleDor.ManageRibbonItems.Helpers
{
    using Microsoft.SharePoint.Utilities;
    public static class ManageRibbonMessages
    {
        public static string GetTranslatedMessage(string key, uint language)
        {
            return SPUtility.GetLocalizedString(string.Format("$Resources:{0}", key), "ManageRibbonItems", language);
            
        }
    }
}
