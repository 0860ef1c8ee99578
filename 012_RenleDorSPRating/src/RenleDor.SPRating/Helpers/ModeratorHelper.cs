using System;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Utilities;


namespace RenleDor.Helpers
{
    /// <summary>
    /// Classe de gestion de la modération des notes sur un site donné
    /// </summary>
    public class ModeratorHelper
    {
        #region Utility
        #region Constant
        private const string RatingModeratorsKey = "RatingModerators";
        private const string RatingValidationAreasKey = "RatingValidationAreas";
        private const string ApprovalTaskListIDKey = "RatingApprovalTaskListIDKey";

        #endregion

        #region Vraiables globales
        private SPWeb CurrentWeb = null;
        #endregion
        #endregion

        #region Constructeur
        public ModeratorHelper(SPWeb Web)
        {
            this.CurrentWeb = Web;
        }
        #endregion

        /// <summary>
        /// Le nom est-il celui d'un utilisateur de la collection de sites ? (un vote anonyme ne peut le prendre)
        /// </summary>
        public static bool IsSiteUser(SPWeb Web, string LoginName)
        {
            foreach (SPUser User in Web.SiteUsers)
                if (string.Equals(User.LoginName, LoginName, StringComparison.OrdinalIgnoreCase))
                    return true;
            return false;
        }

        #region Gestion des modérateurs
        /// <summary>
        /// Mise en place des modérateurs du module de notation sur un site
        /// </summary>
        /// <param name="Moderators">Chaine contenant le nom des modérateurs séparés par des ","</param>
        /// <returns>Message d'erreur (null si succès)</returns>
        public string AddModerators(string Moderators)
        {
            return AddPropertyToWeb(RatingModeratorsKey, Moderators);
        }

        private string AddPropertyToWeb(string Key, string Value)
        {
            string Ret = null;
            bool currentAllowUnsafe = CurrentWeb.AllowUnsafeUpdates;
            try
            {
                CurrentWeb.AllowUnsafeUpdates = true;
                if (CurrentWeb.Properties[Key] == null)
                    CurrentWeb.Properties.Add(Key, "");

                CurrentWeb.Properties[Key] = Value;

                CurrentWeb.Properties.Update();
               
            }
            catch (Exception ex)
            {
                Ret = ex.Message; 

            }
            finally
            {
                CurrentWeb.AllowUnsafeUpdates = currentAllowUnsafe;
            }
            return Ret;
        }

        /// <summary>
        /// Retourne la chaine contenant les modérateurs du module de notations pour un site donné
        /// </summary>
        /// <returns>Modérateurs séparés par des ","</returns>
        public string GetModerators()
        {
            return CurrentWeb.Properties[RatingModeratorsKey] != null ? CurrentWeb.Properties[RatingModeratorsKey].ToString() : ""; 
        }
        public string GetApprovalTaskListID()
        {
            string TaskListId=CurrentWeb.Properties[ApprovalTaskListIDKey] != null ? CurrentWeb.Properties[ApprovalTaskListIDKey].ToString() : ""; 
            
            if(string.IsNullOrEmpty(TaskListId) || TaskListId=="0")
                return null;

            SPList MyTaskList = CurrentWeb.Lists[new Guid(TaskListId)];

            return TaskListId;
        }

        /// <summary>
        /// Cette fonction permet de savoir si l'utilisateur courant fait partie des modérateurs d'un site donné
        /// </summary>
        /// <returns>Vrai si il en fait partie</returns>
        public bool UserIsModerator()
        {
            if (CurrentWeb.CurrentUser == null)
                return false;

            //Si l'utilisateur fait parti de certains privilèges, il devient modérateur de facto.
            //en etant web designer
            //ou créateur du site
            //ou membre du groupe des administrateur du site.
            if (CurrentWeb.CurrentUser.IsSiteAdmin || 
                CurrentWeb.DoesUserHavePermissions(SPBasePermissions.ManageWeb))
                return true;

            string SModerators = GetModerators();
            if (string.IsNullOrEmpty(SModerators))
                return false;

            string[] Moderators = SModerators.Split(',');

            foreach (string sMod in Moderators)
            {
                //Dans le cas où un utilisateur serait modérateur sans être de l'instance du site courant, on ne tient pas compte de son pouvoir
                try
                {
                    #region Users
                    SPUser user = CurrentWeb.AllUsers[sMod];
                    if (user.LoginName == CurrentWeb.CurrentUser.LoginName)
                        return true;

                    #endregion
                }
                catch
                {
                    //Not users, has to be a group
                    try
                    {
                        SPGroup group = SPContext.Current.Web.Groups[sMod];
                        if (group.ContainsCurrentUser)
                        {
                            return true;
                        }
                    }
                    catch{}
                }
            }
            return false;
        }
        /// <summary>
        /// Cette fonction permet de savoir si l'utilisateur courant fait partie des modérateurs d'un site donné
        /// </summary>
        /// <param name="CurrentUser">Utilisateur à tester</param>
        /// <returns>Vrai si il en fait partie</returns>
        public bool UserIsModerator(SPUser CurrentUser)
        {
            //Si l'utilisateur fait parti de certains privilèges, il devient modérateur de facto.
            //en etant web designer
            //ou créateur du site
            //ou membre du groupe des administrateur du site.
            if (CurrentUser.IsSiteAdmin ||
                CurrentWeb.DoesUserHavePermissions(CurrentUser.LoginName, SPBasePermissions.ManageWeb))
                return true;

            string SModerators = GetModerators();
            if (string.IsNullOrEmpty(SModerators))
                return false;

            string[] Moderators = SModerators.Split(',');

            foreach (string sMod in Moderators)
            {
                //Dans le cas où un utilisateur serait modérateur sans être de l'instance du site courant, on ne tient pas compte de son pouvoir
                try
                {
                    #region Users
                    SPUser user = CurrentWeb.AllUsers[sMod];
                    if (user.LoginName == CurrentUser.LoginName)
                        return true;

                    #endregion
                }
                catch
                {
                    //Not users, has to be a group
                    try
                    {
                        SPGroup group = SPContext.Current.Web.Groups[sMod];
                        try
                        {
                            SPUser user = group.Users[CurrentUser.LoginName];
                            // username or person is in the farm group
                            return true;
                        }
                        catch  
                        {
                            // username or person is NOT in the farm group
                        }
                    }
                    catch  
                    {
                        // group is not on the farm
                    }
                }
            }
            return false;
        }
        #endregion

        #region Gestion des zones de modération
        /// <summary>
        /// Cette fonction retourne la liste des objets à modérer pour la note.
        /// </summary>
        /// <returns>Retourne une chaîne avec la liste des zones à modérer séparé par des ","</returns>
        private string GetValidationAreas()
        {
            return CurrentWeb.Properties[RatingValidationAreasKey] != null ? CurrentWeb.Properties[RatingValidationAreasKey].ToString() : "";
        }

        /// <summary>
        /// Mise en place de la liste des tâches de validation des notes sur un site
        /// </summary>
        /// <param name="TaskListId">Identifiant de la liste des tâches</param>
        /// <returns>Message d'erreur (null si succès)</returns>
        public string AddApprovalTaskListID(string TaskListId)
        {
            return AddPropertyToWeb(ApprovalTaskListIDKey,TaskListId);
        }

        /// <summary>
        /// Mise en place des zones de modération du module de notations sur un site
        /// </summary>
        /// <param name="ValidationAreas">Chaine contenant les zones à modérer séparées par des ","</param>
        /// <returns>Message d'erreur (null si succès)</returns>
        public string AddValidationAreas(string ValidationAreas)
        {
            return AddPropertyToWeb(RatingValidationAreasKey, ValidationAreas);
        }

        /// <summary>
        /// (Dé)Active la validation des notes sur les pages.
        /// </summary>
        /// <returns>Vrai si elle est activée.</returns>
        public bool IsValidationRequiredOnPages()
        {
            return this.GetValidationAreas().Contains("pages");
        }

        /// <summary>
        /// (Dé)Active la validation des notes sur les bibliothèques de documents
        /// </summary>
        /// <returns>Vrai si elle est activée</returns>
        public bool IsValidationRequiredOnDocumentLibraries()
        {
            return this.GetValidationAreas().Contains("libraries");
        }

        /// <summary>
        /// (Dé)Active la validation des notes sur les listes.
        /// </summary>
        /// <returns>Vrai si elle est activée.</returns>
        public bool IsValidationRequiredOnLists()
        {
            return this.GetValidationAreas().Contains("lists");
        }

        /// <summary>
        /// (Dé)Active la validation des notes anonymes (on suppose que ça n'a pas de sens de valider autre chose que les anonymes...).
        /// </summary>
        /// <returns>Vrai si elle est activée.</returns>
        public bool IsValidationRequiredForAnonymous()
        {
            return this.GetValidationAreas().Contains("anonymous");
        }

        /// <summary>
        /// Cette fonction lance la création d'une tâche si nécessaire pour modérer la note.
        /// </summary>
        /// <param name="Vote">Nouvelle note associée au message.</param>
        public void CreateCommentValidationTask(String url, String ListId, String ItemId, UserVote Vote)
        {
            string Moderators = null;
            Guid TaskListId;

            //Récupération de la liste des tâches de validation seulement si elle n'est pas nulle (c'est le fait si le module n'est pas configuré pour gérer la modération des notes)
            if (!string.IsNullOrEmpty(GetApprovalTaskListID()))
                TaskListId = new Guid(GetApprovalTaskListID());
            else
                //Sortie anticipée du module...
                return;

            SPSecurity.RunWithElevatedPrivileges(delegate ()
             {
                 using (SPSite NewTargetSite = new SPSite(CurrentWeb.Url))
                 {
                     using (SPWeb NewTargetWeb = NewTargetSite.OpenWeb())
                     {
                         bool currentAllowUnsafe = NewTargetWeb.AllowUnsafeUpdates;
                         NewTargetWeb.AllowUnsafeUpdates = true;
                         try
                         {

                             Moderators = GetModerators();
                             if (string.IsNullOrEmpty(Moderators))
                                 return;
        
                             SPFieldUserValueCollection Users = new SPFieldUserValueCollection();
                             SPUser UserModerator = null;
                             SPGroup GroupModerator = null;
                             foreach (string Mod in Moderators.Split(','))
                             {
                                 try
                                 {
                                     UserModerator = NewTargetWeb.AllUsers[Mod];

                                     Users.Add(new SPFieldUserValue(NewTargetWeb, UserModerator.ID, UserModerator.Name));
                                 }
                                 catch
                                 {
                                     try
                                     {
                                         GroupModerator = NewTargetWeb.SiteGroups[Mod];

                             Users.Add(new SPFieldUserValue(NewTargetWeb, GroupModerator.ID, GroupModerator.Name));
                                     }
                                     catch
                                     {
                                          try
                                          {
                                            GroupModerator = NewTargetWeb.Groups[Mod];

                                            Users.Add(new SPFieldUserValue(NewTargetWeb, GroupModerator.ID, GroupModerator.Name));

                                          }
                                          catch
                                          { }
                                     }
                                 }
                                 UserModerator = null;
                                 GroupModerator = null;
                             }

                             //Creation de la tâche
                             SPListItem newItem = NewTargetWeb.Lists[TaskListId].Items.Add();

                             //Modification des propriétés

                             newItem["Title"] = string.Format("{0} {1}", Vote.FullName, RatingMessages.GetTranslatedMessage("ValidationCommentTaskTitle", NewTargetWeb.Language));
                             newItem["Body"] = string.Format("{0} : {1}\r\n<a href=\"{2}\">{3}</a>", RatingMessages.GetTranslatedMessage("ValidationCommentTaskDescription", NewTargetWeb.Language), SPHttpUtility.HtmlEncode(Vote.Comment),
                                                    SPHttpUtility.HtmlEncode(ListId != null ? BuildItemReportUrl(url, ListId, ItemId) : url),
                                                    RatingMessages.GetTranslatedMessage("ValidationCommentTaskRelatedItem", NewTargetWeb.Language));
                             newItem["AssignedTo"] = Users;
                             newItem.Update();
                         }
                         finally
                         {
                             NewTargetWeb.AllowUnsafeUpdates = currentAllowUnsafe;
                         }
                     }
                 }
               }
             );



        }

        private string BuildItemReportUrl(String CurrentWebUrl, String ListId, String ItemId)
        {
            return string.Format("{0}/_layouts/RenleDor.SPRating/ItemReport.aspx?Id={1}&List={2}&IsDlg=1",
                    CurrentWebUrl, ItemId, ListId);
        }
        #endregion
    }
}
