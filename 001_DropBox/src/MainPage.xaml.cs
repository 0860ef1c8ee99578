/*
 * Shows the files in one user's folder of a SharePoint document library, lets an owner upload
 * files by drag and drop or delete them, and lets any viewer tag a file as liked through the
 * social data web service. Control flows from the parameterized constructor through Loaded to
 * GetMyLikes, whose completion handler calls InitializeObjects once to load the items and fill
 * Documents, the collection bound to the grid. Upload, delete, like and confidentiality handlers
 * then reuse the shared Ctx, DocumentLibrary and Documents. Every server callback runs off the UI
 * thread, so each one marshals its UI work through Dispatcher.BeginInvoke. Per-level counter
 * labels and the quota bar are kept in step by adding or subtracting as rows come and go.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Microsoft.SharePoint.Client;
using System.Collections.ObjectModel;
using System.Text;
using System.IO;
using System.Windows.Browser;
using System.Linq;
using DropBox.SPSocialDS;
using System.ServiceModel;
using System.Windows.Media.Imaging;
using System.Windows.Resources;

namespace DropBox
{
  public partial class MainPage : UserControl
  {
    #region Members
    /// <summary>
    /// Used both to query the user's tags and to add a tag, so a like is only found again if this
    /// text matches exactly.
    /// </summary>
    private const string DropBoxLikeKeyWord = "I Like this DropBox Document";
    private const string TargetListName = "DropBox";
    private const string LikeItImgSource = "/DropBox;component/Images/ilikeit.png";
    private const string LikedItImgSource = "/DropBox;component/Images/likedit.png";
    private const string LikedItStatus = "You Like It";
    private const string LikeItStatus = "I Like It";

    /// <summary>
    /// Checked with a plain substring test in IsValidFileExtension, so how the host formats this
    /// list decides which extensions are blocked.
    /// </summary>
    private string ForbiddenExtensions;
    private string CurrentSPUserName;
    private string CurrentWebUrl;
    /// <summary>
    /// Filled by the like-query completion handler; InitializeObjects reads it, so it has to be set
    /// before the items are loaded.
    /// </summary>
    private string[] LikedDropBoxUrls;
    /// <summary>
    /// Created in InitializeObjects and reused by the upload, delete and update requests, which
    /// queue their work on this same context.
    /// </summary>
    private ClientContext Ctx;
    private List DocumentLibrary;
    private ListItemCollection DocumentItems;
    /// <summary>
    /// Bound as the grid's ItemsSource, so adding, removing or changing entries updates the grid
    /// directly.
    /// </summary>
    private ObservableCollection<Document> Documents;
    private string ConfLevel;
    private bool IsOwner;
    private string UserFolderPath;
    /// <summary>
    /// Byte counts; AdjustQuota turns them into the MB label and the percentage bar.
    /// </summary>
    private long CurrentUsage;
    private long MaxUsage;
    public Int16 QuotaPercentage;
    /// <summary>
    /// Recreated on each drop, so it only holds the messages from the latest batch of files.
    /// </summary>
    private StringBuilder Errors;
    /// <summary>
    /// Remembers the like image that was clicked so that the asynchronous tag completion can find
    /// the matching row through its Tag (the document id).
    /// </summary>
    private Image SourceLikeIt;
    private SocialDataServiceSoapClient _SocialService;
    private BitmapImage _ProfilePictureAlternate;
    #endregion

    #region Properties
    /// <summary>
    /// Created lazily, with its endpoint built from CurrentWebUrl, so the URL must already be set
    /// when this is first read; the same client is reused after that.
    /// </summary>
    private SocialDataServiceSoapClient SocialService
    {
      get
      {
        if (_SocialService == null)
        {
          _SocialService = new SocialDataServiceSoapClient();
          _SocialService.Endpoint.Address = new EndpointAddress(CurrentWebUrl + "/_vti_bin/socialdataservice.asmx");
        }
        return _SocialService;
      }
    }

    /// <summary>
    /// Loaded once from an embedded resource and then shared by every profile picture that fails to
    /// load.
    /// </summary>
    private BitmapImage ProfilePictureAlternate
    {
      get
      {
        if (_ProfilePictureAlternate == null)
        {
          StreamResourceInfo resourceStream = Application.GetResourceStream(new Uri("/DropBox;component/Images/o14_person_placeholder_96.png", UriKind.Relative));
          using (Stream stream = resourceStream.Stream)
          {
            _ProfilePictureAlternate = new BitmapImage();
            _ProfilePictureAlternate.SetSource(stream);
          }
        }
        return _ProfilePictureAlternate;
      }
      set { _ProfilePictureAlternate = value; }
    }
    #endregion

    /// <summary>
    /// Keys are lower-case extensions without the dot; values are icon file names under "images/".
    /// </summary>
    private Dictionary<string, string> ExtensionPictures = new Dictionary<string, string>();
    /// <summary>
    /// Only builds the XAML and hooks Loaded; the icon map and the folder, URL and user fields keep
    /// their default values.
    /// </summary>
    public MainPage()
    {
      InitializeComponent();
      Loaded += new RoutedEventHandler(MainPage_Loaded);
    }

    /// <summary>
    /// Receives all host settings as strings; LoadExtensions runs first so the icon map is full
    /// before any row needs an icon.
    /// </summary>
    public MainPage(bool isowner, string folderpath, string currentusage, string maxusage, string confidentialitylevel, string exts, string currenturl, string currentspusername)
    {
      LoadExtensions();
      InitializeComponent();
      
      IsOwner = isowner;
      UserFolderPath = folderpath;
      ConfLevel = confidentialitylevel;
      ForbiddenExtensions = exts;
      CurrentWebUrl = currenturl;
      CurrentSPUserName = currentspusername;

      // Owners get the upload tab and grid columns 4 and 5; other viewers lose those columns and
      // get a 510-pixel column 1 to fill the space.
      if (IsOwner)
      {
        // Convert.ToInt64 turns a null string into 0 and throws on non-numeric text; MaxUsage must
        // be non-zero because AdjustQuota divides by it.
        this.CurrentUsage = Convert.ToInt64(currentusage);
        this.MaxUsage = Convert.ToInt64(maxusage);
        // Adjusting by 0 just draws the starting label and bar from the values passed in.
        this.AdjustQuota(0);
        AddFilesTab.Visibility = System.Windows.Visibility.Visible;
        DocumentListControl.Columns[4].Visibility = System.Windows.Visibility.Visible;
        DocumentListControl.Columns[5].Visibility = System.Windows.Visibility.Visible;
        Uri UploadImageSource = new Uri(@"images/upload.png", UriKind.Relative);
        this.UploadDropImage.Source = new BitmapImage(UploadImageSource);
      }
      else
      {
        AddFilesTab.Visibility = System.Windows.Visibility.Collapsed;
        DocumentListControl.Columns[4].Visibility = System.Windows.Visibility.Collapsed;
        DocumentListControl.Columns[5].Visibility = System.Windows.Visibility.Collapsed;
        DocumentListControl.Columns[1].Width = new DataGridLength(510);
      }
      
      // Without a folder path, Loaded is never hooked, so no likes or documents are requested and
      // the grid stays empty.
      if (!string.IsNullOrEmpty(UserFolderPath))
      {
        Loaded += new RoutedEventHandler(MainPage_Loaded);
      }
    }

    /// <summary>
    /// The result arrives in SocialService_GetTagUrlsOfUserByKeywordCompleted; this method only
    /// starts the request.
    /// </summary>
    private void GetMyLikes()
    {
      this.SocialService.GetTagUrlsOfUserByKeywordCompleted += new EventHandler<GetTagUrlsOfUserByKeywordCompletedEventArgs>(SocialService_GetTagUrlsOfUserByKeywordCompleted);
      this.SocialService.GetTagUrlsOfUserByKeywordAsync(DropBoxLikeKeyWord, this.CurrentSPUserName);
    }

    void SocialService_GetTagUrlsOfUserByKeywordCompleted(object sender, GetTagUrlsOfUserByKeywordCompletedEventArgs e)
    {
      // A failed call is treated as "no likes" with an empty array, so later Contains and Where
      // calls on it still work.
      this.LikedDropBoxUrls = e.Error == null ? e.Result : new string[0];
      if (this.LikedDropBoxUrls.Length > 0)
      {
        this.DropboxesILike.Visibility = System.Windows.Visibility.Visible;
      }
      else
      {
        this.DropboxesILike.Visibility = System.Windows.Visibility.Collapsed;
      }
      // The document load runs only the first time; later like queries only refresh the URL array
      // and the panel visibility.
      if (this.DocumentItems == null)
      {
        this.InitializeObjects();
      }
    }

    /// <summary>
    /// Builds one batched request for the web's server-relative URL and the folder's items, then
    /// turns each returned item into a Document row.
    /// </summary>
    private void InitializeObjects()
    {
      Ctx = new ClientContext(CurrentWebUrl);
      DocumentLibrary = Ctx.Web.Lists.GetByTitle(TargetListName);
      // FolderServerRelativeUrl limits the query to items in the user's folder rather than the
      // whole library.
      DocumentItems = DocumentLibrary.GetItems(new CamlQuery { ViewXml = "<View/>", FolderServerRelativeUrl = UserFolderPath });
      Documents = new ObservableCollection<Document>();
      DocumentListControl.ItemsSource = Documents;
      Ctx.Load(Ctx.Web, w => w.ServerRelativeUrl);
      // Only these fields are requested; reading any other field on these items later would throw
      // because it was never loaded.
      Ctx.Load(DocumentItems, items => items.Include(i => i.Id, i => i["FileLeafRef"], i => i["Created"], i => i["File_x0020_Size"], i => i["ConfidentialityLevel"]));
      Ctx.ExecuteQueryAsync(delegate(object o, ClientRequestSucceededEventArgs s)
      {
        this.Dispatcher.BeginInvoke(() =>
        {
          // A root web returns "/", which becomes "" so that links start with "/_layouts" and not
          // "//_layouts"; a web at "/sites/a" keeps its prefix.
          string serverrelativeurl = (Ctx.Web.ServerRelativeUrl != "/" ? Ctx.Web.ServerRelativeUrl : "");
          foreach (ListItem item in DocumentItems)
          {
            string id = item.Id.ToString();
            string level = (string)item["ConfidentialityLevel"];
            // Non-owners skip items whose level sorts after ConfLevel in an ordinal string
            // compare, so the order of levels follows their text; a null level sorts before any
            // text, so those items are shown.
            if (!IsOwner && string.CompareOrdinal(level, ConfLevel) > 0)
            { continue; }
            // The like URL is built in the same way as in LikeIt_MouseLeftButtonUp, so both
            // strings must stay identical for a stored like to be recognized.
            bool liked = LikedDropBoxUrls.Contains(CurrentWebUrl + "/dropbox.aspx?accountname=" + HtmlPage.Document.QueryString["accountname"] + "&doc=" + id);
            Documents.Add(new Document
            {
              DocumentLink = serverrelativeurl + "/_layouts/RenleDor.DropBox/dropboxdownload.aspx?id=" + id,
              DocumentId = id,
              DocumentCreated = ((DateTime)item["Created"]).ToLocalTime().ToString(),
              DocumentName = (string)item["FileLeafRef"],
              DocumentType = this.GetFileTypeIcon(Path.GetExtension((string)item["FileLeafRef"]).Replace(".", "")),
              DocumentSize = Convert.ToInt64(item["File_x0020_Size"]),
              ConfidentialityLevel = level,
              LikeImage = new BitmapImage(new Uri(liked ? LikedItImgSource : LikeItImgSource, UriKind.Relative)),
              LikeStatus = liked ? LikedItStatus : LikeItStatus,
              LikeCursor = liked ? null : Cursors.Hand
            });
            // Each row that is shown adds one to its level's counter; rows skipped above are not
            // counted.
            this.SwitchConfidentiality(level, 1);
          }
          // The "nothing" label is only hidden here; with zero visible rows it stays as it is.
          if (Documents.Count > 0)
          {
            this.NothingLabel.Visibility = System.Windows.Visibility.Collapsed;
          }
        });
      }, delegate(object o, ClientRequestFailedEventArgs f)
      {
        this.Dispatcher.BeginInvoke(() =>
        {
          MessageBox.Show(f.Message);
        });
      });
    }

    /// <summary>
    /// Writes the new level to the server and, only after success, updates the matching row and
    /// moves one count from the old level's label to the new one.
    /// </summary>
    private void UpdateConfidentialityLevel(int itemid, string level, string oldlevel)
    {
      ListItem item = Ctx.Web.Lists.GetByTitle(TargetListName).GetItemById(itemid);
      item["ConfidentialityLevel"] = level;
      item.Update();

      Ctx.ExecuteQueryAsync(delegate(object o, ClientRequestSucceededEventArgs s)
      {
        this.Dispatcher.BeginInvoke(() =>
        {
          // Ids are held as strings in Document, so the integer id is converted before comparing.
          Document doc = Documents.Where(d => d.DocumentId.Equals(itemid.ToString())).SingleOrDefault<Document>();
          if (doc != null)
          { doc.ConfidentialityLevel = level; }
          this.SwitchConfidentiality(level, 1);
          this.SwitchConfidentiality(oldlevel, -1);
        });
      }, delegate(object o, ClientRequestFailedEventArgs f)
      {
        this.Dispatcher.BeginInvoke(() =>
        {
          MessageBox.Show(f.Message);
        });
      });
    }

    /// <summary>
    /// Parses the label's current text as a 16-bit number and adds value, so the label must hold
    /// numeric text; "3" with value -1 becomes "2".
    /// </summary>
    private void UpdateLabel(Label lbl, Int16 value)
    {
      lbl.Content = (Convert.ToInt16(lbl.Content) + value).ToString();
    }

    /// <summary>
    /// A failed file still counts as treated, so the progress bar reaches its maximum even when
    /// some files fail.
    /// </summary>
    private void SetErrorMessage(string msg)
    {
        ErrorImage.Visibility = System.Windows.Visibility.Visible;
        Errors.AppendFormat("{0}\n", msg);
        this.SetUploadProgress();
    }

    /// <summary>
    /// With a maximum of 5, the third call shows "3 on 5 files treated".
    /// </summary>
    private void SetUploadProgress()
    {
      UploadProgress.Value += 1;
      UploadHistory.Content = UploadProgress.Value.ToString() + " on " + UploadProgress.Maximum + " files treated";
    }

    /// <summary>
    /// FileInfo.Extension includes the dot (".exe"), and the test is a case-sensitive substring
    /// search of the whole list; an empty or null list allows every file.
    /// </summary>
    private bool IsValidFileExtension(string ext)
    {
      if (string.IsNullOrEmpty(ForbiddenExtensions))
      { return true; }
      return !ForbiddenExtensions.Contains(ext);
    }

    /// <summary>
    /// Any level that matches none of the four constants, including null, leaves every counter
    /// unchanged.
    /// </summary>
    private void SwitchConfidentiality(string confidentiality, Int16 value)
    {
      switch (confidentiality)
      {
        case ConfidentialityLevels.EveryOne:
          this.UpdateLabel(EveryOneLbl, value);
          break;
        case ConfidentialityLevels.MyColleagues:
          this.UpdateLabel(MyColleaguesLbl, value);
          break;
        case ConfidentialityLevels.MyManager:
          this.UpdateLabel(MyManagerLbl, value);
          break;
        case ConfidentialityLevels.MyTeam:
          this.UpdateLabel(MyTeamLbl, value);
          break;
      }
    }

    /// <summary>
    /// Example: 2,500,000 used of 10,000,000 gives "2.5 MB" and 25 (green); 60 is orange; 80 or
    /// more is red; exactly 50 stays green. The integer division truncates, so 2,999,999 gives 29.
    /// </summary>
    private void AdjustQuota(long val)
    {
      CurrentUsage += val;
      DropBoxSizeLbl.Content = Math.Round(CurrentUsage / (decimal)1000000, 2).ToString() + " MB";
      QuotaProgress.Value = Convert.ToInt16(CurrentUsage * 100 / MaxUsage);
      QuotaProgress.Foreground = new SolidColorBrush(Colors.Green);
      if (QuotaProgress.Value > 50 && QuotaProgress.Value < 80)
      { 
        QuotaProgress.Foreground = new SolidColorBrush(Colors.Orange); 
      }
      else if (QuotaProgress.Value >= 80)
      { 
        QuotaProgress.Foreground = new SolidColorBrush(Colors.Red); 
      }
    }

    /// <summary>
    /// Lower-cases the extension before the lookup, so "DOCX" gives "images/icdocx.png"; a file
    /// with no extension passes "" and gets the generic icon.
    /// </summary>
    private string GetFileTypeIcon(string ext)
    {
      string path = null;
      if (ExtensionPictures.TryGetValue(ext.ToLower(), out path))
      {
        path = "images/" + path;
        return path;
      }
      return "images/ICGEN.png";
      
    }

    /// <summary>
    /// Dictionary.Add throws on a repeated key, so each extension may appear once and this must run
    /// only once per instance.
    /// </summary>
    private void LoadExtensions()
    {
      ExtensionPictures.Add("accdt", "icaccdb.png");
      ExtensionPictures.Add("accdc", "icaccdb.png");
      ExtensionPictures.Add("accde", "icaccde.png");
      ExtensionPictures.Add("accdr", "icaccde.png");
      ExtensionPictures.Add("asax", "icasax.png");
      ExtensionPictures.Add("ascx", "icascx.png");
      ExtensionPictures.Add("asmx", "icasmx.png");
      ExtensionPictures.Add("asp", "ichtm.png");
      ExtensionPictures.Add("aspx", "ichtm.png");
      ExtensionPictures.Add("bmp", "icbmp.png");
      ExtensionPictures.Add("cat", "iccat.png");
      ExtensionPictures.Add("chm", "icchm.png");
      ExtensionPictures.Add("config", "icconfig.png");
      ExtensionPictures.Add("css", "iccss.png");
      ExtensionPictures.Add("db", "icdb.png");
      ExtensionPictures.Add("dib", "icdib.png");
      ExtensionPictures.Add("disc", "icdisc.png");
      ExtensionPictures.Add("doc", "icdoc.png");
      ExtensionPictures.Add("docm", "icdocm.png");
      ExtensionPictures.Add("docx", "icdocx.png");
      ExtensionPictures.Add("dot", "icdot.png");
      ExtensionPictures.Add("dotm", "icdotm.png");
      ExtensionPictures.Add("dotx", "icdotx.png");
      ExtensionPictures.Add("dvd", "icdvd.png");
      ExtensionPictures.Add("dwp", "icdwp.png");
      ExtensionPictures.Add("dwt", "icdwt.png");
      ExtensionPictures.Add("eml", "iceml.png");
      ExtensionPictures.Add("est", "icest.png");
      ExtensionPictures.Add("fwp", "icfwp.png");
      ExtensionPictures.Add("gif", "icgif.png");
      ExtensionPictures.Add("hdp", "ichdp.png");
      ExtensionPictures.Add("hlp", "ichlp.png");
      ExtensionPictures.Add("hta", "ichta.png");
      ExtensionPictures.Add("htm", "ichtm.png");
      ExtensionPictures.Add("html", "ichtm.png");
      ExtensionPictures.Add("htt", "ichtt.png");
      ExtensionPictures.Add("inf", "icinf.png");
      ExtensionPictures.Add("ini", "icini.png");
      ExtensionPictures.Add("jfif", "icjfif.png");
      ExtensionPictures.Add("jpe", "icjpe.png");
      ExtensionPictures.Add("jpeg", "icjpeg.png");
      ExtensionPictures.Add("jpg", "icjpg.png");
      ExtensionPictures.Add("js", "icjs.png");
      ExtensionPictures.Add("jse", "icjse.png");
      ExtensionPictures.Add("log", "iclog.png");
      ExtensionPictures.Add("master", "icmaster.png");
      ExtensionPictures.Add("mht", "icmht.png");
      ExtensionPictures.Add("mhtml", "icmht.png");
      ExtensionPictures.Add("mpd", "icmpd.png");
      ExtensionPictures.Add("mpp", "icmpp.png");
      ExtensionPictures.Add("mps", "icmps.png");
      ExtensionPictures.Add("mpt", "icmpt.png");
      ExtensionPictures.Add("mpw", "icmpw.png");
      ExtensionPictures.Add("mpx", "icmpx.png");
      ExtensionPictures.Add("msg", "icmsg.png");
      ExtensionPictures.Add("msi", "icmsi.png");
      ExtensionPictures.Add("msp", "icmsp.png");
      ExtensionPictures.Add("ocx", "icocx.png");
      ExtensionPictures.Add("odc", "icodc.png");
      ExtensionPictures.Add("odp", "icodp.png");
      ExtensionPictures.Add("odt", "icodt.png");
      ExtensionPictures.Add("ods", "icods.png");
      ExtensionPictures.Add("one", "icone.png");
      ExtensionPictures.Add("onepkg", "iconp.png");
      ExtensionPictures.Add("onetoc2", "icont.png");
      ExtensionPictures.Add("pdf", "icpdf.png");
      ExtensionPictures.Add("png", "icpng.png");
      ExtensionPictures.Add("pot", "icpot.png");
      ExtensionPictures.Add("potm", "icpotm.png");
      ExtensionPictures.Add("potx", "icpotx.png");
      ExtensionPictures.Add("ppa", "icppa.png");
      ExtensionPictures.Add("ppam", "icppam.png");
      ExtensionPictures.Add("ppt", "icppt.png");
      ExtensionPictures.Add("pptm", "icpptm.png");
      ExtensionPictures.Add("pptx", "icpptx.png");
      ExtensionPictures.Add("pps", "icpps.png");
      ExtensionPictures.Add("ppsdc", "icppsdc.png");
      ExtensionPictures.Add("ppsm", "icppsm.png");
      ExtensionPictures.Add("ppsx", "icppsx.png");
      ExtensionPictures.Add("psp", "icpsp.png");
      ExtensionPictures.Add("psd", "icbmp.png");
      ExtensionPictures.Add("ptm", "icptm.png");
      ExtensionPictures.Add("ptt", "icptt.png");
      ExtensionPictures.Add("pub", "icpub.png");
      ExtensionPictures.Add("rdl", "doc_sp16.png");
      ExtensionPictures.Add("rsc", "component_sp16.png");
      ExtensionPictures.Add("rsd", "dataset_sp16.png");
      ExtensionPictures.Add("rsds", "datasource.png");
      ExtensionPictures.Add("rtf", "icrtf.png");
      ExtensionPictures.Add("smdl", "model_sp16.png");
      ExtensionPictures.Add("stp", "icstp.png");
      ExtensionPictures.Add("stt", "icstt.png");
      ExtensionPictures.Add("thmx", "icthmx.png");
      ExtensionPictures.Add("tif", "ictif.png");
      ExtensionPictures.Add("tiff", "ictiff.png");
      ExtensionPictures.Add("txt", "ictxt.png");
      ExtensionPictures.Add("vbe", "icvbe.png");
      ExtensionPictures.Add("vbs", "icvbs.png");
      ExtensionPictures.Add("vdw", "icvdw.png");
      ExtensionPictures.Add("vdx", "icvdx.png");
      ExtensionPictures.Add("vsd", "icvsd.png");
      ExtensionPictures.Add("vsl", "icvsl.png");
      ExtensionPictures.Add("vss", "icvss.png");
      ExtensionPictures.Add("vst", "icvst.png");
      ExtensionPictures.Add("vsu", "icvsu.png");
      ExtensionPictures.Add("vsw", "icvsw.png");
      ExtensionPictures.Add("vsx", "icvsx.png");
      ExtensionPictures.Add("vtx", "icvtx.png");
      ExtensionPictures.Add("wdp", "ichdp.png");
      ExtensionPictures.Add("webpart", "icdwp.png");
      ExtensionPictures.Add("wm", "icwm.png");
      ExtensionPictures.Add("wma", "icwma.png");
      ExtensionPictures.Add("wmd", "icwmd.png");
      ExtensionPictures.Add("wmp", "icwmp.png");
      ExtensionPictures.Add("wms", "icwms.png");
      ExtensionPictures.Add("wmv", "icwmv.png");
      ExtensionPictures.Add("wmx", "icwmx.png");
      ExtensionPictures.Add("wmz", "icwmz.png");
      ExtensionPictures.Add("wsf", "icwsf.png");
      ExtensionPictures.Add("xla", "icxla.png");
      ExtensionPictures.Add("xlam", "icxlam.png");
      ExtensionPictures.Add("xls", "icxls.png");
      ExtensionPictures.Add("xlsb", "icxlsb.png");
      ExtensionPictures.Add("xlsm", "icxlsm.png");
      ExtensionPictures.Add("xlsx", "icxlsx.png");
      ExtensionPictures.Add("xlt", "icxlt.png");
      ExtensionPictures.Add("xltb", "icxltx.png");
      ExtensionPictures.Add("xltm", "icxltm.png");
      ExtensionPictures.Add("xltx", "icxltx.png");
      ExtensionPictures.Add("xml", "icxml.png");
      ExtensionPictures.Add("xps", "icxps.png");
      ExtensionPictures.Add("xsd", "icxsd.png");
      ExtensionPictures.Add("xsl", "icxsl.png");
      ExtensionPictures.Add("xsn", "icxsn.png");
      ExtensionPictures.Add("xslt", "icxslt.png");
      ExtensionPictures.Add("zip", "iczip.png");
    }

    /// <summary>
    /// Starts the load chain: likes first, then the documents once the likes are known.
    /// </summary>
    private void MainPage_Loaded(object sender, RoutedEventArgs e)
    {      
      GetMyLikes();
    }

    /// <summary>
    /// Each allowed file is read, added with Overwrite set and sent in its own request; each
    /// success or failure advances the progress bar once.
    /// </summary>
    private void DropZone_Drop(object sender, DragEventArgs e)
    {
      UploadProgress.Value = 0;
      this.ErrorImage.Visibility = System.Windows.Visibility.Collapsed;
      this.Errors = new StringBuilder();
      FileInfo[] dropFileInfo = e.Data.GetData(DataFormats.FileDrop) as FileInfo[];
      if (dropFileInfo.Length > 0)
      {
        // The collection comes from the library's root folder, but the Url set below places each
        // file under UserFolderPath.
        FileCollection targetLibraryFiles = DocumentLibrary.RootFolder.Files;
        UploadProgress.Maximum = dropFileInfo.Length;
        foreach (FileInfo droppedFileInfo in dropFileInfo)
        {
          if (IsValidFileExtension(droppedFileInfo.Extension))
          {
            using (FileStream fs = droppedFileInfo.OpenRead())
            {
              // The whole file is read into memory in one call, with its length cast to int.
              byte[] content = new byte[fs.Length];
              FileCreationInformation fileCreation = new FileCreationInformation();
              fs.Read(content, 0, (int)fs.Length);
              fileCreation.Content = content;
              fileCreation.Url = this.UserFolderPath + "/" + droppedFileInfo.Name;
              fileCreation.Overwrite = true;
              Microsoft.SharePoint.Client.File UploadedFile = targetLibraryFiles.Add(fileCreation);
              // The extension and byte size travel to the callback in Tag, e.g. ".pdf|20480",
              // which is split on '|' there.
              UploadedFile.Tag = string.Format("{0}|{1}", droppedFileInfo.Extension, fs.Length);
              //Load newly created items
              Ctx.Load(UploadedFile, u => u.ListItemAllFields.Id, u => u.ServerRelativeUrl, u => u.Name);
              // One request per file, so the completions can arrive in any order.
              Ctx.ExecuteQueryAsync(delegate(object o, ClientRequestSucceededEventArgs s)
              {
                this.Dispatcher.BeginInvoke(() =>
                {
                  this.NothingLabel.Visibility = System.Windows.Visibility.Collapsed;
                  string[] pInfo = UploadedFile.Tag.ToString().Split('|');
                  long size = Convert.ToInt64(pInfo[1]);
                  this.AdjustQuota(size);

                  // If a row with the same name is already listed (an overwrite), no row is added
                  // and no counter changes, but the quota still grows by the full new size.
                  var result = Documents.Where(d => d.DocumentName.Equals(UploadedFile.Name)).SingleOrDefault<Document>();
                  string serverrelativeurl = (Ctx.Web.ServerRelativeUrl != "/" ? Ctx.Web.ServerRelativeUrl : "");
                  if (result == null)
                  {
                    Document doc = new Document
                    {
                      DocumentLink = serverrelativeurl + "/_layouts/RenleDor.DropBox/dropboxdownload.aspx?id=" + UploadedFile.ListItemAllFields.Id.ToString(),
                      DocumentId = UploadedFile.ListItemAllFields.Id.ToString(),
                      DocumentCreated = DateTime.Now.ToString(),
                      DocumentName = UploadedFile.Name,
                      DocumentType = this.GetFileTypeIcon(pInfo[0].Replace(".", "")),
                      DocumentSize = size,
                      ConfidentialityLevel = ConfidentialityLevels.EveryOne,
                      LikeImage = new BitmapImage(new Uri(LikeItImgSource, UriKind.Relative)),
                      LikeStatus = LikeItStatus,
                      LikeCursor = Cursors.Hand
                    };

                    Documents.Add(doc);
                    UpdateLabel(EveryOneLbl, 1);
                  }
                  this.SetUploadProgress();
                });
              }, delegate(object o, ClientRequestFailedEventArgs f)
              {
                this.Dispatcher.BeginInvoke(() =>
                {
                  this.SetErrorMessage(f.Message);
                });
              });
            }
          }
          else
          {
            this.SetErrorMessage("File " + droppedFileInfo.Name + " was not uploaded because this file type is not allowed");
          }
        }
      }   
    }

    /// <summary>
    /// Relies on SourceLikeIt still pointing to the clicked image; on success the row switches to
    /// the liked image and status and loses its hand cursor.
    /// </summary>
    void SocialService_AddTagByKeywordCompleted(object sender, AddTagByKeywordCompletedEventArgs e)
    {
      if (e.Error != null)
      {
        MessageBox.Show(e.Error.Message);
        return;
      }
      this.DropboxesILike.Visibility = System.Windows.Visibility.Visible;
      Document doc = Documents.Where(d => d.DocumentId == SourceLikeIt.Tag.ToString()).SingleOrDefault<Document>();
      if(doc != null)
      {
        doc.LikeImage = new BitmapImage(new Uri(LikedItImgSource, UriKind.Relative));
        doc.LikeCursor = null;
        doc.LikeStatus = LikedItStatus;
      }
    }

    /// <summary>
    /// The clicked image's Tag holds the list item id; the row, its level count and its size leave
    /// the UI only after the server confirms the delete.
    /// </summary>
    private void Image_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
    {
      Image SourceObject = e.OriginalSource as Image;
      
      if (SourceObject != null)
      {
        ListItem ItemToDelete = DocumentLibrary.GetItemById(Convert.ToInt32(SourceObject.Tag.ToString()));
        ItemToDelete.DeleteObject();
        Ctx.ExecuteQueryAsync(delegate(object o, ClientRequestSucceededEventArgs f)
        {
          this.Dispatcher.BeginInvoke(() =>
          {
            Document doc = Documents.Where(d => d.DocumentId.Equals(SourceObject.Tag.ToString())).SingleOrDefault<Document>();
            if (doc != null)
            {
              SwitchConfidentiality(doc.ConfidentialityLevel, -1);
              AdjustQuota(doc.DocumentSize * -1);
              Documents.Remove(doc);
              // The empty label comes back only when the last row is removed.
              if (Documents.Count() == 0)
              {
                NothingLabel.Visibility = System.Windows.Visibility.Visible;
              }
            }
          });
        }, delegate(object o, ClientRequestFailedEventArgs s)
        {
          this.Dispatcher.BeginInvoke(() =>
          {
            MessageBox.Show(s.Message);
          });
        });
      }
    }

    /// <summary>
    /// Shows every message gathered in Errors during the latest drop as a single box.
    /// </summary>
    private void ShowErrors(object sender, EventArgs args)
    {
        MessageBox.Show(Errors.ToString());
    }

    /// <summary>
    /// Swaps in the shared placeholder whenever an image bound to this handler fails to load.
    /// </summary>
    private void Image_ImageFailed(object sender, ExceptionRoutedEventArgs e)
    {
      Image source = sender as Image;
      source.Source = this.ProfilePictureAlternate;
    }

    private void LikeIt_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
    {
      this.SourceLikeIt = e.OriginalSource as Image;
      // Clicks on an image that already shows the liked picture are ignored, because its source
      // URI equals LikedItImgSource.
      if (SourceLikeIt != null && ((BitmapImage)SourceLikeIt.Source).UriSource.ToString() != LikedItImgSource)
      { 
        this.SocialService.AddTagByKeywordCompleted += new EventHandler<AddTagByKeywordCompletedEventArgs>(SocialService_AddTagByKeywordCompleted);
        // The tag URL combines this web, the page's accountname query value and the document id;
        // the row's file name is used as the tag title.
        this.SocialService.AddTagByKeywordAsync(CurrentWebUrl + "/dropbox.aspx?accountname=" + HtmlPage.Document.QueryString["accountname"] + "&doc=" + SourceLikeIt.Tag.ToString(), DropBoxLikeKeyWord, Documents.Where(d => d.DocumentId == SourceLikeIt.Tag.ToString()).SingleOrDefault<Document>().DocumentName, false); 
      }
    }

    /// <summary>
    /// GetMyLikes runs asynchronously, so the grouping below uses the array held before that
    /// refresh finishes.
    /// </summary>
    private void DropBoxesILike_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
    {
      this.GetMyLikes();
      // Keeps only like URLs that point to a dropbox page and sorts them, so that likes for the
      // same account end up next to each other.
      var DropBoxes = LikedDropBoxUrls.Where(u => u.IndexOf("dropbox.aspx?accountname=") != -1).OrderBy(u => u);
      string prevDoc = string.Empty;
      string currDoc = string.Empty;
      Int16 count = 0;
      List<MyLikes> items = new List<MyLikes>();
      foreach (string url in DropBoxes)
      {
        var pos = url.IndexOf("?accountname=");
        // 13 is the length of "?accountname=", so ".../dropbox.aspx?accountname=abc&doc=7" gives
        // "abc".
        currDoc = url.Substring(pos + 13, url.IndexOf("&doc") - pos - 13);
        // When the account changes (compared case-insensitively), the finished group is added with
        // its count; the first URL never adds anything because prevDoc is still empty.
        if (currDoc.ToLower() != prevDoc.ToLower() && prevDoc != string.Empty)
        {
          items.Add(new MyLikes
          {
            ItemCount = "(" + count.ToString() + ")",
            Picture = new BitmapImage(new Uri(String.Format("{0}/User%20Photos/Profile%20Pictures/{1}_LThumb.jpg", CurrentWebUrl, HttpUtility.UrlDecode(prevDoc).Replace(@"\", "_")), UriKind.Absolute)),
            DropBoxUrl = string.Format("{0}/dropbox.aspx?accountname={1}", CurrentWebUrl, prevDoc),
            DropBoxName = HttpUtility.UrlDecode(prevDoc)
          });
          // Reset to 0 and then raised to 1 below, so the new group's first URL counts once.
          count = 0;
        }
        count++;
        prevDoc = currDoc;
      }
      // Adds the last group, which the loop never closes; with no matching URLs, one entry with
      // "(0)" and an empty name is still added.
      items.Add(new MyLikes
      {
        ItemCount = "("+count.ToString()+")", 
        Picture = new BitmapImage(new Uri(String.Format("{0}/User%20Photos/Profile%20Pictures/{1}_LThumb.jpg", CurrentWebUrl, HttpUtility.UrlDecode(prevDoc).Replace(@"\","_")), UriKind.Absolute)),
        DropBoxUrl = string.Format("{0}/dropbox.aspx?accountname={1}", CurrentWebUrl, prevDoc),
        DropBoxName = HttpUtility.UrlDecode(prevDoc)
      });
      this.CurrentUserLikesList.ItemsSource = items;
    }
  }
}
