using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Browser;
using System.Diagnostics;
namespace DropBox
{
    public partial class App : Application
    {

        public App()
        {
            // Handlers are attached before InitializeComponent, so an exception thrown while
            // loading the XAML still reaches Application_UnhandledException.
            this.Startup += this.Application_Startup;
            this.Exit += this.Application_Exit;
            this.UnhandledException += this.Application_UnhandledException;

            InitializeComponent();
        }

        /// <summary>
        /// Each InitParams key must be present, or the indexer throws before RootVisual is set.
        /// Convert.ToBoolean accepts only "True" or "False" in any case, and throws on other text.
        /// </summary>
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            // Initial all variables that come from Client Web Part
            this.RootVisual = new MainPage(Convert.ToBoolean(e.InitParams["IsOwner"]), e.InitParams["UserPath"], e.InitParams["CurrentUsage"], e.InitParams["MaxUsage"], e.InitParams["ConfidentialityLevel"], e.InitParams["Extensions"], e.InitParams["MS.SP.url"], e.InitParams["CurrentSPUserName"]);
        }

        private void Application_Exit(object sender, EventArgs e)
        {

        }

        private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
        {
            // If the app is running outside of the debugger then report the exception using
            // the browser's exception mechanism. On IE this will display it a yellow alert 
            // icon in the status bar and Firefox will display a script error.
            if (!Debugger.IsAttached)
            {

                // NOTE: This will allow the application to continue running after an exception has been thrown
                // but not handled. 
                // For production applications this error handling should be replaced with something that will 
                // report the error to the website and stop the application.
                e.Handled = true;
                // The report is queued on the dispatcher, so it runs after this handler has
                // returned and the exception is marked handled.
                Deployment.Current.Dispatcher.BeginInvoke(delegate { ReportErrorToDOM(e); });
            }
        }
        private void ReportErrorToDOM(ApplicationUnhandledExceptionEventArgs e)
        {
            // Any failure while building or running the script is swallowed, so the report itself
            // cannot raise a new unhandled exception.
            try
            {
                string errorMsg = e.ExceptionObject.Message + e.ExceptionObject.StackTrace;
                // Double quotes and CRLF pairs would end the JavaScript string literal passed to
                // Eval, so they are replaced first.
                errorMsg = errorMsg.Replace('"', '\'').Replace("\r\n", @"\n");

                HtmlPage.Window.Eval("throw new Error(\"Unhandled Error in Silverlight Application " + errorMsg + "\");");
            }
            catch (Exception)
            {
            }
        }
    }
}
