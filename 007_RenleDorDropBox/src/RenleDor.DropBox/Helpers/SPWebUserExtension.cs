using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Administration.Claims;
using Microsoft.SharePoint.Taxonomy;

namespace RenleDor.DropBox.Helpers
{
    /// <summary>
    /// Returns a non claim user login string value
    /// </summary>
    public static class SPWebUserExtension
    {
        /// <summary>
        /// Returns the login name of the current user of an SPWeb in a non claim format
        /// </summary>
        /// <param name="web">the effected SPWeb</param>
        /// <returns>SPUser.LoginName in a non claim format</returns>
        public static string GetNonClaimUserLogin(this SPWeb web)
        {
          if(web!=null)
          {
            // CurrentUser is the account the web was opened for.
            string logonname = web.CurrentUser.LoginName;
            if (SPClaimProviderManager.IsEncodedClaim(logonname))
            {
              return SPClaimProviderManager.Local.DecodeClaim(logonname).Value;
            }
            else
              return logonname;
          }
          // A null web returns null rather than throwing.
          return null;
        }

    }
}
