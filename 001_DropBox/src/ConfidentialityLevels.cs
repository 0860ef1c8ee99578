/*
 * Holds four confidentiality levels as constant string codes "0" through "3".
 */
namespace DropBox
{
    public static class ConfidentialityLevels
    {
        public const string EveryOne = "0";
        public const string MyColleagues = "1";
        public const string MyTeam = "2";
        public const string MyManager = "3";
    }
}
