using System;
using System.Windows;
using System.Windows.Browser;
using System.Diagnostics;
namespace PictureGallery
{
    public partial class App : Application
    {

        public App()
        {
            this.Startup += this.Application_Startup;
            this.UnhandledException += this.Application_UnhandledException;

            InitializeComponent();
        }

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            // Init params rendered by the PictureViewer web part; missing ones open the manual configuration
            string TargetPictureLibrary, TargetSiteUrl;
            e.InitParams.TryGetValue("TargetPictureLibrary", out TargetPictureLibrary);
            e.InitParams.TryGetValue("TargetSiteUrl", out TargetSiteUrl);
            this.RootVisual = new MainPage(TargetPictureLibrary, TargetSiteUrl);
        }

        private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
        {
            // Report the exception through the browser's error mechanism
            if (!Debugger.IsAttached)
            {
                e.Handled = true;
                Deployment.Current.Dispatcher.BeginInvoke(delegate { ReportErrorToDOM(e); });
            }
        }
        private void ReportErrorToDOM(ApplicationUnhandledExceptionEventArgs e)
        {
            try
            {
                string errorMsg = e.ExceptionObject.Message + e.ExceptionObject.StackTrace;
                errorMsg = errorMsg.Replace('"', '\'').Replace("\r\n", @"\n");

                HtmlPage.Window.Eval("throw new Error(\"Unhandled Error in Silverlight Application " + errorMsg + "\");");
            }
            catch (Exception)
            {
            }
        }
    }
}
