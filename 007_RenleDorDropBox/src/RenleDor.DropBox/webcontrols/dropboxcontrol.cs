/*
 * Renders a Silverlight DropBox client for the account named in the accountname query string,
 * passing folder path, usage, size limit, extensions and confidentiality level through initParams.
 * CreateChildControls finds that user's folder under the DropBox list and creates it only when the
 * viewer is that user. For the owner it then reads folder size and farm limits; for anyone else it
 * works out the viewer's relation to the owner from user profiles. GenerateSLCode runs last and
 * reads all the fields set before it.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using RenleDor.DropBox.Helpers;
using Microsoft.SharePoint;
using Microsoft.SharePoint.WebControls;
using Microsoft.SharePoint.WebPartPages;
using System.Web.UI.WebControls;
using Microsoft.Office.Server.UserProfiles;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Utilities;


namespace RenleDor.DropBox.webcontrols
{
	public class dropboxcontrol : WebControl
	{
		SPFolder UserFolder;
		bool IsOwner;
		string ConfLevel;

		string FolderSize="0";
		string MaxUsage="0";
		string ValidExtensions;


		bool IsColleague;
		bool IsTeamMember;

		string WatchedUser;


		string CurrentLogin;
		/// <summary>
		/// The only child control; every outcome, whether error text or Silverlight markup, is
		/// written to its Text.
		/// </summary>
		Literal SL;


		protected override void CreateChildControls()
		{
			base.CreateChildControls(); 

            SL = new Literal();
            Controls.Add(SL);

			//verify UserLogin
			CurrentLogin = SPContext.Current.Web.GetNonClaimUserLogin().ToLower();
			// Same literal as DropBoxConstants.SystemLoginName, so the system account is refused
			// before any list work.
			if (CurrentLogin == "sharepoint\\system")
			{
				SL.Text="System Account has an invalid login name";
				return;
			}
			
			WatchedUser = Page.Request.QueryString["accountname"];

			if (WatchedUser != null)
			{
				WatchedUser = WatchedUser.ToLower();
				SPList theList = SPContext.Current.Web.Lists[DropBoxConstants.DropBoxList];

                string CleanWatchedUserName = UserHelper.GetReworkedUserName(Page.Request.QueryString["accountname"]);
				string UserRootFolder = UserHelper.GetUserRootFolder(CleanWatchedUserName);

				try
				{
					SPContext.Current.Web.AllowUnsafeUpdates = true;

					// Set inside try, before the folder lookup, so the catch block can tell
					// whether the viewer owns the folder.
					IsOwner = (WatchedUser == CurrentLogin.ToLower());

					// The folder path is DropBox/<last character>/<name>, for example
					// DropBox/1/domuser1. A missing folder throws and lands in the catch.
					UserFolder = theList.RootFolder.SubFolders[UserRootFolder].SubFolders[CleanWatchedUserName];
				}
				catch
				{
					if (IsOwner)
					{
						// Only the owner gets the folder created. For anyone else UserFolder stays
						// null and the client receives an empty UserPath.
						UserFolder = theList.RootFolder.SubFolders[UserRootFolder].SubFolders.Add(CleanWatchedUserName);

					}
				}
				finally
				{
					if (UserFolder != null)
					{
						if (IsOwner)
						{
							// The folder's Title holds its current size, and a new folder starts
							// at "0".
							if ((string)UserFolder.Item[DropBoxConstants.TitleColumn] == null)
							{
								UserFolder.Item[DropBoxConstants.TitleColumn] = "0";
								UserFolder.Item.Update();
							}
							else
								FolderSize = UserFolder.Item[DropBoxConstants.TitleColumn].ToString();

                            // The farm limit times 1,000,000, so a stored 50 becomes "50000000".
                            MaxUsage = (Convert.ToInt64(SPPropertyObject<SPFarm>.GetProperty(SPFarm.Local, DropBoxConstants.MaxFolderSizeProperty)) * 1000000).ToString();
							ValidExtensions = SPPropertyObject<SPFarm>.GetProperty(SPFarm.Local, DropBoxConstants.ForbiddenExtensions);
						}
					}


					// Placed in finally so unsafe updates are switched off even if creating the
					// folder throws.
					SPContext.Current.Web.AllowUnsafeUpdates = false;
				}


				// For the owner ConfLevel stays null, so the client receives it empty.
				if (!IsOwner)
				{
					ConfLevel = GetConfidentialityLevel();
				}
                
				GenerateSLCode();
			}
			else
			{
			    SL.Text = "Account not provided";
			}
		}




		string GetConfidentialityLevel()
		{
			UserProfileManager upm = new UserProfileManager(SPServiceContext.GetContext(SPContext.Current.Site));
			
			UserProfile SourceProfile = upm.GetUserProfile(WatchedUser);
			UserProfile cu = upm.GetUserProfile(CurrentLogin);
			UserProfile Manager = SourceProfile.GetManager();

			//if CurrentUser equal to current manager
			if (Manager != null && string.Equals(Manager.MultiloginAccounts[0], CurrentLogin, StringComparison.OrdinalIgnoreCase))
				return ConfidentialityLevels.MyManager;
			
			IsColleague = cu.Colleagues.IsColleague(SourceProfile.ID);

			if (IsColleague)
			{
				DataSet ds = cu.Colleagues.GetDataSet();

				// Team membership is read only when the dataset has exactly one table; the row
				// whose NTName equals the watched account decides it.
				if (ds.Tables.Count == 1)
				{
					DataTable dt = ds.Tables[0];
					foreach (DataRow row in dt.Rows)
					{
                        if (row[DropBoxConstants.NTName].ToString().ToLower() == WatchedUser)
						{
							if (row[DropBoxConstants.LinkUserIdIsWorkgroup].ToString().ToLower() == DropBoxConstants.strue)
								IsTeamMember = true;
							break;
						}
					}
				}
			}

			// Team outranks colleague, and anyone else gets EveryOne.
			if (IsTeamMember)
				return ConfidentialityLevels.MyTeam;
			if (IsColleague)
				return ConfidentialityLevels.MyColleagues;

			return ConfidentialityLevels.EveryOne;
		}


		void GenerateSLCode()
		{
            SL.Text = string.Format(@"
            <object data='data:application/x-silverlight-2,'
			 type='application/x-silverlight-2' 
			 width='100%'
			 height='100%'
			 >
			 <param name='source' value='/_layouts/RenleDor.DropBox/DropBox.xap'/>
			 <param name='onError' value='onSilverlightError' />
			 <param name='background' value='white' />
			 <param name='minRuntimeVersion' value='3.0.40818.0' />
			 <param name='autoUpgrade' value='true' />
			 <param name='initParams' value='MS.SP.url={0},IsOwner={1},UserPath={2},CurrentUsage={3},MaxUsage={4},ConfidentialityLevel={5},Extensions={6},CurrentSPUserName={7}' />
			 <a href='http://go.microsoft.com/fwlink/?LinkID=149156&v=4.0.41019.0' style='text-decoration:none'>
			 <img src='http://go.microsoft.com/fwlink/?LinkId=161376' alt='Get Microsoft Silverlight'
			  style='border-style:none'/></a></object>",
                    AttributeValue(SPContext.Current.Web.Url), IsOwner,
                    UserFolder == null ? null : AttributeValue(UserFolder.ServerRelativeUrl), AttributeValue(FolderSize), AttributeValue(MaxUsage), AttributeValue(ConfLevel), AttributeValue(ValidExtensions), AttributeValue(CurrentLogin));

		}

		/// <summary>
		/// HTML-encodes each value placed in the attribute; null passes through and formats as
		/// empty.
		/// </summary>
		private static string AttributeValue(string value)
		{
			return value == null ? null : SPHttpUtility.HtmlEncode(value);
		}


		

	}
}
