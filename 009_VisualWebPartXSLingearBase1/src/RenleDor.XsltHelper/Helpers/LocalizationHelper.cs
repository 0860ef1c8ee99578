/*
 * Looks up localized message text from the SharePoint resources for a given language.
 */
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.WebControls;
using System.Web.UI.WebControls.WebParts;
using Microsoft.SharePoint.Utilities;

namespace RenleDor.XsltHelper.Helpers
{
    public static class LocalizationHelper
    {
        public static string GetTranslatedMessage(string key, uint language)
        {
            // Wraps the key as a resource expression, so InvalidSourcePage becomes
            // $Resources:InvalidSourcePage read from RenleDorXSL.
            return SPUtility.GetLocalizedString(string.Format("$Resources:{0}", key), "RenleDorXSL", language);
        }
    }
}
