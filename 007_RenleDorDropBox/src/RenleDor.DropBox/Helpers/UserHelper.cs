/*
 * Helpers that derive the DropBox folder names from an account name, plus the string constants
 * shared by the activity gatherer and the DropBox control: list, column and farm property names,
 * and confidentiality codes.
 */
using System;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using RenleDor.DropBox;

namespace RenleDor.DropBox.Helpers
{
    public static class UserHelper
    {
        /// <summary>
        /// Lowercases the name and strips every backslash, so "DOM\User1" becomes "domuser1", the
        /// name of the user's own folder.
        /// </summary>
        public static string GetReworkedUserName(this string user)
        {
            return user.ToLower().Replace("\\", "");
        }

        /// <summary>
        /// Returns the last character as the first-level folder name, so "domuser1" gives "1". An
        /// empty string makes Substring throw ArgumentOutOfRangeException.
        /// </summary>
        public static string GetUserRootFolder(this string user)
        {
            return user.Substring(user.Length - 1);
        }


    }


    /// <summary>
    /// Codes sent to the Silverlight client as ConfidentialityLevel. The control's
    /// GetConfidentialityLevel returns the closest relation that applies and checks MyManager
    /// first.
    /// </summary>
    public static class ConfidentialityLevels
    {
        public const string EveryOne = "0";
        public const string MyColleagues = "1";
        public const string MyTeam = "2";
        public const string MyManager = "3";
    }

    /// <summary>
    /// These names are looked up in SharePoint lists, farm properties and the colleague dataset, so
    /// each must equal the name stored there.
    /// </summary>
    public class DropBoxConstants
    {
        public const string DropBoxList = "DropBox";

        public const string DropBoxActivityFeedActivated = "DropBoxActivityFeedActivated";
        public const string CurrentFolderSizeProperty = "DropBoxFolderSize";
        /// <summary>
        /// Read as a count that the control multiplies by 1,000,000 before sending it as MaxUsage.
        /// </summary>
        public const string MaxFolderSizeProperty = "DropBoxMaxFolderSize";

        public const string AllUsers = "NT AUTHORITY\\authenticated users";

        public const string ConfidentialityLevelColumn = "ConfidentialityLevel";
        public const string ForbiddenExtensions = "ValidExtensions";
        public const string TitleColumn = "Title";

        /// <summary>
        /// Column names in the colleague DataSet. The control matches NTName against the lowercased
        /// watched account and compares LinkUserIdIsWorkgroup with strue.
        /// </summary>
        public const string NTName = "NTName";
        public const string LinkUserIdIsWorkgroup = "LinkUserIdIsWorkgroup";

        public const string strue = "true";
        public const string AccountName = "accountname";

        public const string ActivityFeedJobName = "SPDropBoxActivityFeedJobName";

        public const string DropboxLogGenericCategory="RenleDorDropBox";
        public const string DropboxLogAreaName = "RenleDorDropBox";
        public const string DropboxLogActivityFeedCategory = "RenleDorDropBoxActivityFeed";
        public const string DropboxLogService = "DropBoxLogService";

        public const string DropboxActivityFeedsList = "Dropbox ActivityFeeds";

        public const string DropBox = "DropBox";
        public const string ActivityFeedApplicationName = "DropBoxFeed";
        public const string ActivityFeed_DropBox_Type_Display = "ActivityFeed_DropBox_Type_Display";
        public const string ActivityFeed_Activity = "DropBoxActivity";
        public const string ActivityFeed_ResourceFile = "DropBoxFeed";

        public const string ActivityFeed_DropBox_Type_Pub = "ActivityFeed_DropBox_Type_Pub";
        public const string ActivityFeed_SentDropBox_Type_Display = "ActivityFeed_SentDropBox_Type_Display";
        public const string ActivityFeed_DropBox_SV_Template = "ActivityFeed_DropBox_SV_Template";
        public const string ActivityFeed_DropBox_SV_Templat = "ActivityFeed_DropBox_SV_Templat";

        public const string ActivityDocumentId = "ActivityDocumentId";
        public const string ActivityDocumentName = "ActivityDocumentName"; 
        public const string SystemLoginName = "sharepoint\\system";


        public const string DropBoxTagUrl = "http://dropbox";
        public const string DropBoxTagName = "I Like this DropBox Document";
        public const string DropBoxTagSetup = "Tag Setup";
        public const string DropBoxTagIdPropertyName = "DropBoxTermId";

    }
}
