/*
 * Schedules and removes a timer job for each web application and toggles the
 * "DropBoxActivityFeedActivated" flag that the item event receiver checks before adding feed
 * entries. Activation and deactivation both set the two fields below before calling DeleteJob,
 * which depends on them.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using RenleDor.DropBox.Jobs;
using RenleDor.DropBox.Helpers;

namespace RenleDor.DropBox.Features.DropBox_Activity_Feed
{
    [Guid("a76e12b5-e30a-4637-a7ca-ec779f53013c")]
    public class DropBox_Activity_FeedEventReceiver : SPFeatureReceiver
    {
        SPWebApplication CurrentWebApp;
        string JobName;

        public override void FeatureActivated(SPFeatureReceiverProperties properties)
        {
            CurrentWebApp = properties.Feature.Parent as SPWebApplication;

            //Check for a Central Administration Web App
            if (CurrentWebApp.IsAdministrationWebApplication)
                return;

            //Check Web App Exists
            if (CurrentWebApp != null)
            {
                // The job name is "<web app name>_SPDropBoxActivityFeedJobName", so each web
                // application gets its own job.
                JobName = string.Format("{0}_{1}",CurrentWebApp.Name,"SPDropBoxActivityFeedJobName");
                
                // Removing any existing job with that name first keeps a reactivation from leaving
                // two jobs.
                DeleteJob();

                SPDropBoxActivityFeedJob SPDropBoxActivityFeedJob = new SPDropBoxActivityFeedJob(JobName, CurrentWebApp);
                // An interval of 5 runs the job every five minutes, and the 0–59 second window
                // lets it start at any second of the minute.
                SPMinuteSchedule Minutely = new SPMinuteSchedule();
                Minutely.BeginSecond = 0;
                Minutely.EndSecond = 59;
                Minutely.Interval = 5;
                SPDropBoxActivityFeedJob.Schedule = Minutely;
                SPDropBoxActivityFeedJob.Update();
            }

            SPPropertyObject<SPWebApplication>.AddOrUpdateProperty(CurrentWebApp,"DropBoxActivityFeedActivated","1");

        }

        private void DeleteJob()
        {
            foreach (SPJobDefinition job in CurrentWebApp.JobDefinitions)
            {
                // Only the first job with a matching name is deleted.
                if (job.Name == JobName)
                {
                    job.Delete();
                    break;
                }
            }
        }

        public override void FeatureDeactivating(SPFeatureReceiverProperties properties)
        {
            CurrentWebApp = properties.Feature.Parent as SPWebApplication;
            if (CurrentWebApp != null)
            {
                JobName = string.Format("{0}_{1}", CurrentWebApp.Name, "SPDropBoxActivityFeedJobName");
                DeleteJob();
                // An empty value makes the IsNullOrEmpty check in the event receiver skip the
                // feed.
                SPPropertyObject<SPWebApplication>.AddOrUpdateProperty(CurrentWebApp, "DropBoxActivityFeedActivated", String.Empty);
            }
            else
                throw new ApplicationException("Invalid web application");
        }

    }
}
