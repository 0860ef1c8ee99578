/*
 * Looks up a key in the RatingResources resource file for the requested language through
 * SharePoint's localized-string lookup.
 */
using Microsoft.SharePoint.Utilities;

namespace RenleDor.Helpers
{
    public static class RatingMessages
    {
        #region command area
        public static string GetTranslatedMessage(string key, uint language)
        {
            return SPUtility.GetLocalizedString(string.Format("$Resources:{0}", key), "RatingResources", language);
        }
        #endregion
    }
}
