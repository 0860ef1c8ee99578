using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Administration.Claims;

namespace RenleDor.DropBox.Helpers
{
    /// <summary>
    /// Implements x methods for site columns of type SPField.User which return a non claim user login string value
    /// </summary>
    public static class SPListItemUserExtension
    {
        /// <summary>
        /// Returns the login name in a non claim format like domain\\name for a list item's SPUser field
        /// </summary>
        /// <param name="item">the effected SPListItem</param>
        /// <param name="fieldname">the fieldname of the event user field</param>
        /// <returns>SPUser.LoginName in a non claim format</returns>
        public static string GetNonClaimUserLogin(this SPListItem item, string fieldname)
        {
            if (item != null)
            {
                // The field value is read as its stored string form; a non-string value becomes
                // null.
                SPFieldUserValue fuv = new SPFieldUserValue(item.Web, item[fieldname] as string);
                string logonname = fuv.User.LoginName;
                if (SPClaimProviderManager.IsEncodedClaim(logonname))
                {
                    return SPClaimProviderManager.Local.DecodeClaim(logonname).Value;
                }
                else
                    return logonname;
            }
            // A null item returns null rather than throwing.
            return null;
        }
    }
}
