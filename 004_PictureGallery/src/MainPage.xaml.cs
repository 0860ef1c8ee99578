/*
 * Shows pictures from a SharePoint picture library in a Silverlight page of up to five thumbnails
 * plus one large selected image, and lets a contributor retitle, recycle or upload pictures. Every
 * page load goes through GetSharePointItems, which queries the library through the client object
 * model using CurrentIdMax or CurrentIdMin as the id bound; SharePointQuerySuccess then fills
 * PictureGalleryItems on the UI thread and LoadPictures puts them into the tiles. The slideshow is
 * a loop of storyboards: SlideshowStartTimer ends, HideSelectedPicture fades out, its Completed
 * handler swaps the source and advances CurrentImage, ImageOpened starts ShowSelectedPicture, and
 * that storyboard's completion re-arms the timer. StopSlideshow breaks this loop when a thumbnail
 * is clicked or contributor mode is chosen, where thumbnails can be dragged onto a recycle zone
 * instead.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using System.Windows.Browser;
using Microsoft.SharePoint.Client;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Controls.Primitives;
using System.IO;

namespace PictureGallery
{
    /// <summary>
    /// MainPage class
    /// </summary>
    public partial class MainPage : UserControl
    {
        #region Members and Constants

        /// <summary>
        /// Chooses which set of tile handlers SwitchViewModeEvents attaches: hover and
        /// click-to-select for Viewer, drag-to-recycle for Contributor.
        /// </summary>
        public enum ViewMode { Viewer, Contributor };
        /// <summary>
        /// Lower-case extensions accepted both when filtering loaded list items and when uploading
        /// dropped files; each candidate is lower-cased before the comparison.
        /// </summary>
        private string[] ValidExtensions = new string[] { ".jpg", ".jpeg", ".png" };

        /// <summary>
        /// Thumbnail canvases are found as CanvasPrefix plus a one-digit index, such as "canvas0".
        /// </summary>
        private const string CanvasPrefix = "canvas";
        /// <summary>
        /// Thumbnail images are found as this prefix plus a two-digit index, such as
        /// "ImageTile_00".
        /// </summary>
        private const string ImageTilePrefix = "ImageTile_";
        /// <summary>
        /// Separator that GetTargetObjectNumber uses to take the tile number off an element name,
        /// so "ImageTile_03" yields "03".
        /// </summary>
        private const string prefix = "_";

        /// <summary>
        /// Show-stroke storyboards are named with a two-digit index ("ShowStroke01"), while
        /// hide-stroke storyboards use one digit ("HideStroke1").
        /// </summary>
        private const string StrokePrefix = "ShowStroke";
        private const string HideStrokePrefix = "HideStroke";
        /// <summary>
        /// Tile count that every per-tile loop runs over, and the page size that decides when the
        /// slideshow moves on to the next page.
        /// </summary>
        private const short MaxPageSize = 5; //number of thumbnails in a canvas
        private const double NormalOpacity = 1;
        private const double DragOpacity = .6;
        /// <summary>
        /// Applied to the dragged tile while it is over the recycle zone, as the visible sign that
        /// releasing it will recycle the picture.
        /// </summary>
        private const double DropOpacity = 2;

        /// <summary>
        /// Index into PictureGalleryItems of the next picture the slideshow shows; it starts at 1
        /// because LoadPictures already displays index 0.
        /// </summary>
        private int CurrentImage = 1;
        /// <summary>
        /// Index of the thumbnail the user last clicked, read by HideCurrentlySelected_Completed
        /// once the fade-out finishes.
        /// </summary>
        private int MouseImage = 0;
        /// <summary>
        /// Highest and lowest list item ids on the current page, passed as bounds to the next-page
        /// and previous-page queries; RestartShow resets both to 0.
        /// </summary>
        private int CurrentIdMax = 0;
        private int CurrentIdMin = 0;

        /// <summary>
        /// Items returned by the last page query, read in SharePointQuerySuccess.
        /// </summary>
        private ListItemCollection TargetListPictures = null;
        /// <summary>
        /// Every list of the site, loaded when the URL is typed in manually and filtered in
        /// GetListSuccess.
        /// </summary>
        private ListCollection PictureLibrariesInSite = null;
        /// <summary>
        /// Stays null until a page with at least one valid picture arrives; position i holds the
        /// picture shown in tile i.
        /// </summary>
        private List<PictureGalleryItem> PictureGalleryItems;
        
        /// <summary>
        /// The target library, re-fetched on every page query and used for uploads and for item
        /// lookup by id.
        /// </summary>
        private List TargetList = null;
        /// <summary>
        /// When true the slideshow loop stops advancing and a freshly opened image runs the
        /// single-picture fade instead.
        /// </summary>
        private bool StopSlideshow;
        private Guid TargetPictureLibraryGuid;
        private string TargetSiteUrl;
        
        /// <summary>
        /// Created lazily in GetSharePointItems, replaced by GetSharePointLists, and disposed in
        /// the finalizer.
        /// </summary>
        private ClientContext Ctx = null;
        /// <summary>
        /// Kept in a field across the async round trip so the success callback can read the item's
        /// updated Title.
        /// </summary>
        private ListItem PictureToUpdate = null;
        
        #region Drag&Drop
        /// <summary>
        /// Drag state for contributor mode; it is filled on mouse down and read by MouseMove and
        /// MouseLeftButtonUp.
        /// </summary>
        private Canvas CurrentDraggedCanvas = null;
        private TranslateTransform CurrentDraggedTransform = null;
        /// <summary>
        /// Tile index of the canvas last pressed, which is also the picture UpdateButton retitles.
        /// </summary>
        private short CurrentCanvasPosition = 0;
        private bool isMouseCapture = false;
        private bool IsInRecycleBinZone = false;
        /// <summary>
        /// Click offset inside the canvas, subtracted in MouseMove so the tile stays under the
        /// pointer at the same spot instead of jumping.
        /// </summary>
        private Point CurrentClickPosition;
        /// <summary>
        /// Translate values before the drag, restored on release so the tile returns to its slot.
        /// </summary>
        private double OriginalXPos;
        private double OriginalYPos;

        #endregion
        #endregion

        #region Events Handling

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="TargetPictureLibraryArg"></param>
        /// <param name="TargetSiteUrlArg"></param>
        public MainPage(string TargetPictureLibraryArg, string TargetSiteUrlArg)
        {
            // Must run before SetEvents, which looks up named elements created by
            // InitializeComponent.
            InitializeComponent();
            SetEvents();

            // Both a library id and a site URL are required; otherwise the manual configuration
            // panel is shown so the user can pick them.
            if (!string.IsNullOrEmpty(TargetPictureLibraryArg) && !string.IsNullOrEmpty(TargetSiteUrlArg))
            {
                // The trailing slash is removed before the URL is used to build the client
                // context.
                TargetSiteUrl = GetValidUrl(TargetSiteUrlArg);
                // The argument must be in GUID format, or the Guid constructor throws a
                // FormatException.
                TargetPictureLibraryGuid = new Guid(TargetPictureLibraryArg);
                ManualConfig.Visibility = Visibility.Collapsed;
            }
            else
            {
                ManualConfig.Visibility = Visibility.Visible;            
            }  
        }

        /// <summary>
        /// Loads pictures from target PictureLibrary
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainPage_Loaded(object sender, RoutedEventArgs e)
        {
            // With no site URL yet, navigation and mode buttons are disabled until
            // ManualUrlInput_Click turns them back on.
            if (TargetSiteUrl != null)
            {
                GetSharePointItems(true);
            }
            else
            {
                SetHitTest(false);            
            }
        }

        private void PrevBtn_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Previous page: GetSharePointItems(false) queries against CurrentIdMin.
            GetSharePointItems(false);    
        }

        private void NextBtn_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Next page: GetSharePointItems(true) queries against CurrentIdMax.
            GetSharePointItems(true);    
        }

        /// <summary>
        /// Handle image mouse click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Image_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            ResetStrokes();
            SingleImageSelected();                        
            // The tile number is taken from the clicked image name, so "ImageTile_03" becomes 3.
            // It is set before the fade-out completes, which is when
            // HideCurrentlySelected_Completed loads that picture.
            MouseImage = Convert.ToInt16(GetTargetObjectNumber(((System.Windows.Controls.Image)e.OriginalSource).Name, prefix));
            HideForSelected.Begin();
        }

        private void SelectedImage_ImageOpened(object sender, RoutedEventArgs e)
        {
            // Runs once the new source has been decoded. In slideshow mode ShowSelectedPicture
            // fades it in and its completion re-arms the timer; otherwise ShowForSelected runs and
            // its completion starts SlideshowRestartTimer.
            if (!StopSlideshow)
            {
                ShowSelectedPicture.Begin();
            }
            else
            {
                ShowForSelected.Begin();
            }
        }

        private void ManualUrlInput_Click(object sender, RoutedEventArgs e)
        {
            // A URL typed by the user replaces the configured one; the lists of that site are then
            // loaded to fill the library chooser.
            TargetSiteUrl = GetValidUrl(ManualSiteUrl.Text);
            SetHitTest(true);
            GetSharePointLists();
        }

        private void ContributorRadioButton_Checked(object sender, RoutedEventArgs e)
        {
            // Contributor mode needs a loaded page because dragging and retitling index into
            // PictureGalleryItems.
            if(PictureGalleryItems != null)
            {
                if(!StopSlideshow)
                {
                    // Stops a running slideshow the same way a thumbnail click does, so the
                    // selected picture stays still while editing.
                    StopSlideshow = true;
                    HideSelectedPicture.Stop();
                    HideForSelected.Begin();
                }

                SwitchViewModeEvents(ViewMode.Contributor);
                RecycleBin.Visibility = Visibility.Visible;
                UpdateButton.Visibility = Visibility.Visible;
                PictureTitle.IsEnabled = true;
                // Focuses the title box so the title shown for the current tile can be edited
                // right away.
                PictureTitle.Focus();
            }
            else
            {
                MessageBox.Show("There are currently no pictures in the gallery");
            }
        }

        private void ReaderRadioButton_Checked(object sender, RoutedEventArgs e)
        {
            SwitchViewModeEvents(ViewMode.Viewer);
            UpdateButton.Visibility = Visibility.Collapsed;
            PictureTitle.IsEnabled = false;
            RecycleBin.Visibility = Visibility.Collapsed;
            // Reloads from the first page and resumes the slideshow, since RestartShow(false)
            // clears the id bounds and StopSlideshow.
            RestartShow(false);
        }
        
        //For dragging
        private void Canvas_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The press must land on a tile Image, because its parent Canvas is the element being
            // dragged.
            CurrentDraggedCanvas = ((System.Windows.Controls.Image)e.OriginalSource).Parent as Canvas;
            CurrentDraggedTransform = CurrentDraggedCanvas.RenderTransform as TranslateTransform;
            // The canvas name gives the tile index, so "canvas2" yields 2; its metadata is then
            // shown in the title fields.
            CurrentCanvasPosition = Convert.ToInt16(GetTargetObjectNumber(CurrentDraggedCanvas.Name, CanvasPrefix));
            SetTitles(CurrentCanvasPosition);

            OriginalXPos = CurrentDraggedTransform.X;
            OriginalYPos = CurrentDraggedTransform.Y;

            CurrentDraggedCanvas.Opacity = DragOpacity;
            CurrentClickPosition = e.GetPosition(sender as UIElement);
            // Mouse capture keeps MouseMove and MouseLeftButtonUp reaching this canvas even when
            // the pointer leaves it.
            CurrentDraggedCanvas.CaptureMouse();
            isMouseCapture = true;
        }

        private void Canvas_MouseMove(object sender, MouseEventArgs e)
        {
            if (isMouseCapture)
            {     
                // The translate is relative to the canvas's own slot, so the offset of that slot
                // (index times width) is removed. For tile 2 of width 100, a click offset of 10
                // and a pointer at x 260 give X = 260 - 10 - 200 = 50.
                CurrentDraggedTransform.Y = e.GetPosition(this).Y - CurrentClickPosition.Y;
                CurrentDraggedTransform.X = e.GetPosition(this).X - CurrentClickPosition.X - CurrentCanvasPosition * CurrentDraggedCanvas.ActualWidth;
                
                // The zone lies just right of the selected image. For tile 0 with SelectedImage
                // 400 wide and tiles 100 wide, X from 400 up to just under 500 counts as inside.
                if ((((CurrentDraggedTransform.X + CurrentCanvasPosition * CurrentDraggedCanvas.ActualWidth) >= SelectedImage.ActualWidth) &&
                   (CurrentDraggedTransform.X < (SelectedImage.ActualWidth + CurrentDraggedCanvas.ActualWidth))))
                {
                    CurrentDraggedCanvas.Opacity = DropOpacity;
                    IsInRecycleBinZone = true;
                }
                else
                {
                    CurrentDraggedCanvas.Opacity = DragOpacity;
                    IsInRecycleBinZone = false;
                }
            }
        }

        private void Canvas_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {

            // Capture is released and the tile snaps back before any recycling, so the tile looks
            // normal whether or not the drop recycles.
            CurrentDraggedCanvas.ReleaseMouseCapture();
            isMouseCapture = false;
            
            CurrentDraggedTransform.X = OriginalXPos;
            CurrentDraggedTransform.Y = OriginalYPos;

            CurrentDraggedCanvas.Opacity = NormalOpacity;
            // Only the zone state from the last MouseMove matters; the flag is cleared before
            // RecyclePicture so the next drag starts outside the zone.
            if(IsInRecycleBinZone)
            {
                IsInRecycleBinZone = false;
                RecyclePicture();
            }
        }        

        private void UpdateButton_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Retitles the picture of the last pressed tile with the text currently in the title
            // box.
            UpdatePictureMetadata(CurrentCanvasPosition, PictureTitle.Text);
        }

        private void ManualListSelection_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Only the first newly selected entry is used; its stored id string becomes the target
            // library before the first page is loaded.
            this.TargetPictureLibraryGuid = new Guid(((PictureListItem)e.AddedItems[0]).ListGuid);
            GetSharePointItems(true);
            ManualConfig.Visibility = Visibility.Collapsed;
        }

        private void UploadNewPictures_Drop(object sender, DragEventArgs e)
        {
            bool filesDetected = false;
 
            // Dropped files arrive as FileInfo objects under the FileDrop format.
            FileInfo[] files = e.Data.GetData(DataFormats.FileDrop) as FileInfo[];
            if (files.Length > 0)
            {
                // Relies on RootFolder having been loaded by GetSharePointItems, so a page must
                // already have been loaded before files are dropped.
                FileCollection targetFiles = TargetList.RootFolder.Files;
                foreach (FileInfo file in files)
                {
                    // Files whose lower-cased extension is not in ValidExtensions are skipped
                    // without notice.
                    if (ValidExtensions.Contains(file.Extension.ToLower()))
                    {
                        using (FileStream fs = file.OpenRead())
                        {
                            // Each file is read into memory whole and queued as one add on the
                            // library's root folder.
                            byte[] contents = new byte[fs.Length];
                            FileCreationInformation newFile = new FileCreationInformation();
                            fs.Read(contents, 0, (int)fs.Length);
                            newFile.Content = contents;
                            // Builds a server-relative target such as "/Lib/photo.jpg" from the
                            // root folder URL and the local file name.
                            newFile.Url = TargetList.RootFolder.ServerRelativeUrl + "/" + file.Name;
                            // A file with the same name in the library is replaced rather than
                            // rejected.
                            newFile.Overwrite = true;
                            targetFiles.Add(newFile);
                            filesDetected = true;
                        }
                    }
                }

                // All queued adds go in a single round trip, sent only when at least one file
                // qualified; the gallery itself is not reloaded.
                if (filesDetected)
                    Ctx.ExecuteQueryAsync(FileUploaded, SharePointQueryFailure);
            }
        }

        private void HideCurrentlySelected_Completed(object sender, EventArgs e)
        {
            // Stops the slideshow timer so it cannot fade out the picture the user just chose.
            SlideshowStartTimer.Stop();
            
            // Loads the clicked picture; its ImageOpened then takes the ShowForSelected path
            // because StopSlideshow is true.
            BitmapImage bm = new BitmapImage(new Uri(PictureGalleryItems[MouseImage].PictureUrl, UriKind.RelativeOrAbsolute));            
            SelectedImage.Source = bm;
            SetTitles(MouseImage);
        }

        private void ShowForSelected_Completed(object sender, EventArgs e)
        {
            SlideshowRestartTimer.Begin();
        }

        private void ShowSelectedPicture_Completed(object sender, EventArgs e)
        {
            // Turns hit testing on for the whole layout once a slideshow picture is fully shown,
            // and arms the timer for the next step.
            LayoutRoot.IsHitTestVisible = true;
            SlideshowStartTimer.Begin();
        }

        private void HideSelectedPicture_Completed(object sender, EventArgs e)
        {
            // The slideshow step. While the next index is inside the page, it loads that picture,
            // moves the highlight stroke and advances CurrentImage.
            if (!StopSlideshow)
            {
                if (CurrentImage < PictureGalleryItems.Count)
                {
                    BitmapImage bm = new BitmapImage(new Uri(PictureGalleryItems[CurrentImage].PictureUrl, UriKind.RelativeOrAbsolute));
                    
                    SelectedImage.Source = bm;
                    SetTitles(CurrentImage);

                    Storyboard stb = null;
                    
                    //hide stroke
                    stb = FindName(HideStrokePrefix + (CurrentImage - 1)) as Storyboard;
                    if (stb != null)
                        stb.Begin();
                                     
                    //show new stroke
                    stb = FindName(StrokePrefix + CurrentImage.ToString("d2")) as Storyboard;
                    if (stb != null)
                        stb.Begin();

                    CurrentImage++;
                }
                else
                {
                    //Empty space in gallery = last Canvas
                    if (CurrentImage == PictureGalleryItems.Count && CurrentImage == MaxPageSize)
                    {
                        CurrentImage = 1;
                        HideStroke4.Begin();
                        GetSharePointItems(true);
                    }
                    else
                    {
                        RestartShow(false);
                    }
                }
            }
        }

        private void SlideshowStartTimer_Completed(object sender, EventArgs e)
        {
            // Each timer tick fades out the current picture, which drives
            // HideSelectedPicture_Completed.
            HideSelectedPicture.Begin();
        }

        private void ShowImages_Completed(object sender, EventArgs e)
        {
            // The first timer run starts once the thumbnails have finished appearing after
            // LoadPictures.
            SlideshowStartTimer.Begin();
        }

        private void ShowUploadSuccessfull_Completed(object sender, EventArgs e)
        {
            // Success banners chain their show and hide storyboards so each message disappears by
            // itself.
            HideUploadSuccessfull.Begin();
        }

        private void ShowUpdateSuccessfull_Completed(object sender, EventArgs e)
        {
            HideUpdateSuccessfull.Begin();
        }

        /// <summary>
        /// MouseEnter event for Canvas
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ShowCanvas_MouseEnter(object sender, MouseEventArgs e)
        {
            Storyboard stb = null;
            try
            {
                // The pointer may enter over the tile image or over a rectangle in the canvas;
                // both names carry the tile number after the first underscore, so "ImageTile_02"
                // starts "ShowStroke02". A failed Image cast falls back to Rectangle.
                stb = FindName(StrokePrefix + GetTargetObjectNumber(((System.Windows.Controls.Image)e.OriginalSource).Name, prefix)) as Storyboard;
            }
            catch (InvalidCastException)
            {
                stb = FindName(StrokePrefix + GetTargetObjectNumber(((System.Windows.Shapes.Rectangle)e.OriginalSource).Name, prefix)) as Storyboard;
            }
            if (stb != null)
                stb.Begin();
        }

        /// <summary>
        /// MouseLeave event for Canvas
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HideCanvas_MouseLeave(object sender, MouseEventArgs e)
        {
            // The canvas name gives the one-digit hide storyboard, so leaving "canvas2" starts
            // "HideStroke2".
            Storyboard stb = FindName(HideStrokePrefix + GetTargetObjectNumber(((Canvas)e.OriginalSource).Name, CanvasPrefix)) as Storyboard;
            if (stb != null)
                stb.Begin();
        }

        private void UpdatePictureMetadata(int PictureId, string NewTitle)
        {
            // PictureId is a tile index, mapped to the list item id cached for that tile; the
            // title change is queued and sent in one async request.
            PictureToUpdate = TargetList.GetItemById(PictureGalleryItems[PictureId].Id);
            PictureToUpdate["Title"] = NewTitle;
            PictureToUpdate.Update();
            Ctx.ExecuteQueryAsync(PictureMetadataUpdated, SharePointQueryFailure);
        }

        private void RecyclePicture()
        {
            // The dragged canvas's first child must be the tile Image; its name gives the tile
            // index, such as 1 from "ImageTile_01".
            short PictureId = Convert.ToInt16(GetTargetObjectNumber(((System.Windows.Controls.Image)CurrentDraggedCanvas.Children[0]).Name, prefix));
            PictureToUpdate = TargetList.GetItemById(PictureGalleryItems[PictureId].Id);
            // Recycle moves the item to the site recycle bin once the query runs.
            PictureToUpdate.Recycle();
            Ctx.ExecuteQueryAsync(PictureRecycled, SharePointQueryFailure);
        }

        private void PictureMetadataUpdated(object sender, ClientRequestSucceededEventArgs e)
        {
            // Client query callbacks do not run on the UI thread, so all UI and list updates are
            // marshalled through the Dispatcher.
            Dispatcher.BeginInvoke(delegate
            {
                // Copies the saved title into the cached item for the current tile, so later
                // SetTitles calls show it; a null title is stored as an empty string.
                PictureGalleryItems[CurrentCanvasPosition].PictureTitle = PictureToUpdate["Title"] != null ? PictureToUpdate["Title"].ToString() :"";
                ShowUpdateSuccessfull.Begin();
            });
        }

        private void FileUploaded(object sender, ClientRequestSucceededEventArgs e)
        {
            Dispatcher.BeginInvoke(delegate{
                ShowUploadSuccessfull.Begin();            
            });
        }

        private void PictureRecycled(object sender, ClientRequestSucceededEventArgs e)
        {
            Dispatcher.BeginInvoke(delegate
            {
                //Recycled picture is removed from pictures collection, so it required to "go to next" and re-load gallery
                ((System.Windows.Controls.Image)CurrentDraggedCanvas.Children[0]).Source = null;
                // Clears the tile and reloads from the first page with the slideshow stopped.
                RestartShow(true);
            });        
        }

        /// <summary>
        /// Load Pictures from selected Asset Library
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SharePointQuerySuccess(object sender, ClientRequestSucceededEventArgs e)
        {
            #region Dispatcher Invoke

            Dispatcher.BeginInvoke(delegate
            {
                // The loaded collection is copied to a list so it can be filtered and sorted with
                // LINQ.
                List<ListItem> PicturesSortable = TargetListPictures.ToList();

                // Keeps only items whose file name has an accepted extension, in ascending id
                // order so tile order matches the id bounds used for paging.
                IEnumerable<ListItem> OrderedPictures =
                    from pic in PicturesSortable
                    where IsValidPicture(pic["FileLeafRef"].ToString())
                    orderby pic.Id
                    select pic;
               
                string title = TargetList.Title;
                if (!string.IsNullOrEmpty(title))
                {
                    // Long titles are cut to 11 characters; "Holiday Pictures" in a library of 42
                    // items shows "Holiday Pic...(42)". The count is the whole library's
                    // ItemCount, not the size of the page.
                    if (title.Length > 11)
                        PictureGalleryTitle.Text = title.Substring(0, 11) + "...(" + TargetList.ItemCount + ")";
                    else
                        PictureGalleryTitle.Text = title + "(" + TargetList.ItemCount + ")";
                    ShowGalleryTitle.Begin();
                }

                // With no valid picture on this page, PictureGalleryItems and the tiles keep their
                // previous contents.
                if (OrderedPictures.Count() > 0)
                {
                    PictureGalleryItems = new List<PictureGalleryItem>();
                    List<int> Ids = new List<int>();
                    foreach (ListItem pic in OrderedPictures)
                    {
                        // The encoded absolute URL is what the BitmapImage loads for both the tile
                        // and the large picture.
                        string PictureUrl = pic["EncodedAbsUrl"].ToString();
                        
                        Ids.Add(pic.Id);
                        PictureGalleryItem GalleryItem = new PictureGalleryItem();
                        GalleryItem.Id = pic.Id;
                        GalleryItem.PictureUrl = PictureUrl;
                        GalleryItem.PictureTitle = pic["Title"] != null ? pic["Title"].ToString() : "";
                        // Author is a user field; its LookupValue is the text shown in the author
                        // box.
                        GalleryItem.PictureAuthor = ((Microsoft.SharePoint.Client.FieldUserValue)pic["Author"]).LookupValue;
                        GalleryItem.PictureCreated = pic["Created"].ToString();
                        GalleryItem.PictureSize = pic["File_x0020_Size"].ToString();
                        PictureGalleryItems.Add(GalleryItem);                    
                    }

                    // These bounds decide the next query: following pages start after CurrentIdMax
                    // and previous pages before CurrentIdMin.
                    CurrentIdMax = Ids.Max();
                    CurrentIdMin = Ids.Min();    
                    // All five tiles are cleared first so a shorter page leaves no old thumbnails
                    // in the trailing tiles.
                    ResetPictures();
                    LoadPictures();
                }            
            });

            #endregion            
        }

        //Error handling method.
        private void SharePointQueryFailure(object sender, ClientRequestFailedEventArgs e)
        {
            #region Dispatcher Invoke

            Dispatcher.BeginInvoke(delegate
            {
                // Every failed request ends here and shows the server's message on the UI thread.
                MessageBox.Show(e.Message);
            });

            #endregion
        }

        private void GetListSuccess(object sender, ClientRequestSucceededEventArgs e)
        {
            #region Dispatcher Invoke

            Dispatcher.BeginInvoke(delegate
            {
                List<PictureListItem> PictureListItems = new List<PictureListItem>();
                foreach (List list in this.PictureLibrariesInSite)
                {
                    #region Type verification
                    // Every visible document library is offered in the chooser, with its id kept
                    // as a string for later conversion.
                    if ((list.BaseType == BaseType.DocumentLibrary) && !list.Hidden)
                    {
                        PictureListItem PictureItem = new PictureListItem();
                        PictureItem.ListGuid = list.Id.ToString();
                        PictureItem.ListTitle = list.Title;
                        PictureListItems.Add(PictureItem);
                    }
                    #endregion
                }
                ManualListSelection.ItemsSource = PictureListItems;
            });
            #endregion
        }

        #endregion

        #region Helper Methods

        private string GetValidUrl(string url)
        {
            // Removes one trailing slash, so ".../site/" becomes ".../site".
            if (url.EndsWith("/"))
                return url.Substring(0, url.Length - 1);
            else
                return url;
        }

        private void SetTitles(int MetadataIndex)
        {
            // The index must lie within PictureGalleryItems; it is a tile index, not a list item
            // id.
            PictureTitle.Text = PictureGalleryItems[MetadataIndex].PictureTitle;
            PictureSize.Text = PictureGalleryItems[MetadataIndex].PictureSize;
            PictureAuthor.Text = PictureGalleryItems[MetadataIndex].PictureAuthor;
            PictureCreated.Text = PictureGalleryItems[MetadataIndex].PictureCreated;
            PictureUrl.Text = PictureGalleryItems[MetadataIndex].PictureUrl;
        }

        private void SetHitTest(bool HitTestValue)
        {
            // Enables or disables the navigation and mode buttons together.
            NextBtn.IsHitTestVisible = HitTestValue;
            PrevBtn.IsHitTestVisible = HitTestValue;
            ContributorMode.IsHitTestVisible = HitTestValue;
            ReaderMode.IsHitTestVisible = HitTestValue;
        }

        private bool IsValidPicture(string url)
        {
            try
            {
                // The extension is taken from the last dot and lower-cased, so "Photo.JPG" passes
                // while "readme" has no dot and fails; any exception also counts as invalid.
                int IndexSplitter = url.LastIndexOf(".");
                if (IndexSplitter != -1)
                {
                    return ValidExtensions.Contains(url.Substring(IndexSplitter).ToLower());
                }
                else
                    return false;
            }
            catch
            {
                return false;
            }
        }

        private void SetEvents()
        {
            // Wires the storyboard completions that form the slideshow loop, plus the viewer-mode
            // tile handlers.
            Loaded += new RoutedEventHandler(MainPage_Loaded);
            ShowPictures.Completed += new EventHandler(ShowImages_Completed);
            SlideshowStartTimer.Completed += new EventHandler(SlideshowStartTimer_Completed);
            HideSelectedPicture.Completed += new EventHandler(HideSelectedPicture_Completed);
            ShowSelectedPicture.Completed += new EventHandler(ShowSelectedPicture_Completed);
            ShowUpdateSuccessfull.Completed += new EventHandler(ShowUpdateSuccessfull_Completed);
            ShowUploadSuccessfull.Completed += new EventHandler(ShowUploadSuccessfull_Completed);
            HideForSelected.Completed += new EventHandler(HideCurrentlySelected_Completed);
            ShowForSelected.Completed += new EventHandler(ShowForSelected_Completed);
            SelectedImage.ImageOpened += new EventHandler<RoutedEventArgs>(SelectedImage_ImageOpened);
            NextBtn.MouseLeftButtonDown +=new MouseButtonEventHandler(NextBtn_MouseLeftButtonDown);
            PrevBtn.MouseLeftButtonDown += new MouseButtonEventHandler(PrevBtn_MouseLeftButtonDown);
            ReaderMode.Checked += new RoutedEventHandler(ReaderRadioButton_Checked);

            // Tiles that cannot be found by name are skipped.
            for (int itemIdx = 0; itemIdx < MaxPageSize; itemIdx++)
            {
                Canvas ThumbnailParent = (Canvas)FindName(CanvasPrefix + itemIdx.ToString());
                if (ThumbnailParent != null)
                {
                    ThumbnailParent.MouseEnter += new MouseEventHandler(ShowCanvas_MouseEnter);
                    ThumbnailParent.MouseLeave += new MouseEventHandler(HideCanvas_MouseLeave);
                }
                Image ThumbnailImage = (Image)FindName(ImageTilePrefix + itemIdx.ToString("d2"));
                if (ThumbnailImage != null)
                {
                    ThumbnailImage.MouseLeftButtonUp += new MouseButtonEventHandler(Image_MouseLeftButtonUp);
                }          
            }
        }

        private string GetTargetObjectNumber(string OriginalIdString, string Splitter)
        {                        
            // Returns the text after the first occurrence of Splitter: ("canvas3", "canvas") gives
            // "3" and ("ImageTile_04", "_") gives "04".
            return OriginalIdString.Substring(OriginalIdString.IndexOf(Splitter) + Splitter.Length);
        }
        
        private void ResetStrokes()
        {          
                // Starts the hide storyboard for every tile so no highlight stays lit when a
                // picture is picked by hand.
                for (int itemIdx = 0; itemIdx < MaxPageSize; itemIdx++)
                {
                    ((Storyboard)FindName(HideStrokePrefix + (itemIdx.ToString()))).Begin();
                }            
        }

        private void ResetPictures()
        {
             // Clears every tile's source before a new page is drawn.
             for (int itemIdx = 0; itemIdx < MaxPageSize; itemIdx++)
             {
               Image ThumbnailImage = FindName(ImageTilePrefix + itemIdx.ToString("d2")) as Image;
               ThumbnailImage.Source = null;
             } 
        }

        private void SingleImageSelected()
        {          
            // The flag sends the next HideSelectedPicture_Completed and ImageOpened down the
            // single-picture path; the running fade-out is stopped and HideForSelected, whose
            // completion loads MouseImage, is started.
            StopSlideshow = true;
            HideSelectedPicture.Stop();
            HideForSelected.Begin();            
        }

        private void LoadPictures()
        {
            // Tile i gets picture i; indexes with no matching tile find null and are skipped.
            for (int itemIdx = 0, PicturesCount = PictureGalleryItems.Count; itemIdx < PicturesCount; itemIdx++)
            {
                BitmapImage tile = new BitmapImage(new Uri(PictureGalleryItems[itemIdx].PictureUrl, UriKind.RelativeOrAbsolute));
                Image img = FindName(ImageTilePrefix + itemIdx.ToString("d2")) as Image;
                if (img != null)
                {
                    img.Source = tile;
                    // The tile's Tag keeps the picture URL alongside the image.
                    img.Tag = PictureGalleryItems[itemIdx].PictureUrl;

                    // The first picture also becomes the large image with its stroke and fade-in,
                    // so the slideshow resumes at index 1.
                    if (itemIdx == 0)
                    {
                        SelectedImage.Source = tile;
                        SetTitles(0);
                        ShowStroke00.Begin();
                        ShowSelectedPicture.Begin();
                    }
                }
            }
            // When ShowPictures completes, the slideshow timer starts for the first time.
            ShowPictures.Begin();
        }

        private void RestartShow(bool stopslideshow)
        {
            // Zeroed bounds make the next query start from 0 again, and the slideshow restarts at
            // index 1; stopslideshow chooses whether it then advances.
            CurrentIdMax = 0; CurrentIdMin = 0;
            MouseImage = 0;
            CurrentImage = 1;
            StopSlideshow = stopslideshow;
            GetSharePointItems(true);
        }

        private void GetSharePointItems(bool NextItems)
        {
            // One context per site URL is created lazily and then reused for every page query.
            if (Ctx == null)
                Ctx = new ClientContext(TargetSiteUrl);
            TargetList = Ctx.Web.Lists.GetById(TargetPictureLibraryGuid);
            // Next pages pass CurrentIdMax and previous pages pass CurrentIdMin to the query
            // helper.
            TargetListPictures = TargetList.GetItems(NextItems ? CamlHelper.GetNextItems(CurrentIdMax) : CamlHelper.GetPreviousItems(CurrentIdMin));
            // List, root folder and items are fetched in one round trip: the list supplies title
            // and count, and the root folder supplies the upload path.
            Ctx.Load(TargetList);
            Ctx.Load(TargetList.RootFolder);
            Ctx.Load(TargetListPictures);
            Ctx.ExecuteQueryAsync(SharePointQuerySuccess, SharePointQueryFailure);
        }

        private void GetSharePointLists()
        {
            // A new context for the manually entered URL replaces any existing one, so later page
            // queries use that site.
            Ctx = new ClientContext(TargetSiteUrl);
            PictureLibrariesInSite = Ctx.Web.Lists;
            Ctx.Load(PictureLibrariesInSite);
            Ctx.ExecuteQueryAsync(GetListSuccess, SharePointQueryFailure);
        }

        private void SwitchViewModeEvents(ViewMode View)
        {
            // Viewer mode attaches hover strokes and click-to-select and removes the drag
            // handlers. Removal works with a new delegate instance because delegates are equal
            // when their target and method match.
            if (View == ViewMode.Viewer)
            {
                for (int itemIdx = 0; itemIdx < MaxPageSize; itemIdx++)
                {
                    Canvas ThumbnailParent = (Canvas)FindName(CanvasPrefix + itemIdx.ToString());
                    if (ThumbnailParent != null)
                    {
                        ThumbnailParent.MouseEnter += new MouseEventHandler(ShowCanvas_MouseEnter);
                        ThumbnailParent.MouseLeave += new MouseEventHandler(HideCanvas_MouseLeave);
                        ThumbnailParent.MouseLeftButtonDown -= new MouseButtonEventHandler(Canvas_MouseLeftButtonDown);
                        ThumbnailParent.MouseLeftButtonUp -= new MouseButtonEventHandler(Canvas_MouseLeftButtonUp);
                        ThumbnailParent.MouseMove -= new MouseEventHandler(Canvas_MouseMove);
                    }
                    Image ThumbnailImage = (Image)FindName(ImageTilePrefix + itemIdx.ToString("d2"));
                    if (ThumbnailImage != null)
                    {
                        ThumbnailImage.MouseLeftButtonUp += new MouseButtonEventHandler(Image_MouseLeftButtonUp);
                        ThumbnailImage.Cursor = System.Windows.Input.Cursors.Hand;
                    }
                }
            }
            else
            {
                // Contributor mode does the reverse: the canvases get drag handlers, the images
                // lose click-to-select, and the cursor shows horizontal movement.
                for (int itemIdx = 0; itemIdx < MaxPageSize; itemIdx++)
                {
                    Canvas ThumbnailParent = (Canvas)FindName(CanvasPrefix + itemIdx.ToString());
                    if (ThumbnailParent != null)
                    {
                        ThumbnailParent.MouseEnter -= new MouseEventHandler(ShowCanvas_MouseEnter);
                        ThumbnailParent.MouseLeave -= new MouseEventHandler(HideCanvas_MouseLeave);
                        ThumbnailParent.MouseLeftButtonDown += new MouseButtonEventHandler(Canvas_MouseLeftButtonDown);
                        ThumbnailParent.MouseLeftButtonUp += new MouseButtonEventHandler(Canvas_MouseLeftButtonUp);
                        ThumbnailParent.MouseMove += new MouseEventHandler(Canvas_MouseMove);
                    }
                    Image ThumbnailImage = (Image)FindName(ImageTilePrefix + itemIdx.ToString("d2"));
                    if (ThumbnailImage != null)
                    {
                        ThumbnailImage.MouseLeftButtonUp -= new MouseButtonEventHandler(Image_MouseLeftButtonUp);
                        ThumbnailImage.Cursor = System.Windows.Input.Cursors.SizeWE;
                    }
                }
            }
        }

        #endregion

        #region Destructors

        /// <summary>
        /// Gracefully dispose client context
        /// </summary>
        ~MainPage()
        {
            // Disposes the client context when the page is finalized; any exception is swallowed
            // so it cannot escape the finalizer.
            try
            {
                if (Ctx != null)
                    Ctx.Dispose();
            }
            catch
            { }
        }
        #endregion
    }
}
