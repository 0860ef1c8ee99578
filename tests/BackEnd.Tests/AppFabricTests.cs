using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Microsoft.ApplicationServer.Caching;
using Microsoft.SharePoint.Administration;
using RenleDor.SharePoint.AppFabric.Config;
using RenleDor.SharePoint.AppFabric.Exceptions;
using RenleDor.SharePoint.AppFabric.Helpers;
using RenleDor.SharePoint.AppFabric.Wrapper;
using Xunit;

namespace BackEnd.Tests
{
    public class AppFabricTests
    {
        private const string Page = "/_layouts/RenleDor.SharePoint.AppFabric/AppFabricWrapperConfigurationPage.aspx";
        private const string Admin = "contoso\\administrator";
        private const string P = "ctl00$PlaceHolderMain$";
        private const string Name = P + "InputFormControl4$CacheNameTxt", Servers = P + "InputFormControl2$AppFabricServers", Port = P + "InputFormControl3$AppFabricServerPort";
        private const string Local = P + "InputFormControl1$EnableLocalCache", Timeout = P + "InputFormControl1$LocalCacheTimeout";
        private const string Notify = P + "NotificationPolicy$NotificationPolicyEnabled", Polling = P + "NotificationPolicy$NotificationPolling";
        private const string Stored = "var id = (string)SPFarm.Local.Properties[\"SIAppFabricWrapperConfigKey\"];";

        /// <summary>The front end's farm without stored settings, as a new farm has it.</summary>
        private static void NewFarm() { FrontEnd.Shell("SPFarm.Local.Properties.Remove(\"SIAppFabricWrapperConfigKey\");"); }

        private static FrontEnd.Reply Submit(FrontEnd.Reply page, Dictionary<string, string> values, string button = P + "m_updateButtonTop")
        {
            values[button] = "x";
            FrontEnd.Reply reply = FrontEnd.PostBack(Page, page, values, Admin);
            Assert.Equal(System.Net.HttpStatusCode.OK, reply.Status);
            return reply;
        }

        [Fact]
        public void ThePageShowsEmptyFieldsOnANewFarmAndStoresTheSettingsInOneFarmObject()
        {
            NewFarm();
            FrontEnd.Reply page = FrontEnd.Get(Page, Admin);
            Dictionary<string, string> fields = FrontEnd.Fields(page.Body);
            foreach (string field in new[] { Name, Servers, Port, Timeout, Polling }) Assert.Equal("", fields[field]);
            Assert.False(fields.ContainsKey(Local) || fields.ContainsKey(Notify));

            Assert.Contains("Changes successfully applied!", Submit(page, new Dictionary<string, string>
            {
                { Name, "Sessions" }, { Servers, "cache1; cache2" }, { Port, "22233" }, { Local, "on" }, { Timeout, "7" }, { Notify, "on" }, { Polling, "3" }
            }).Body);
            string print = "var c = (RenleDor.SharePoint.AppFabric.Config.SPWrapperStoredConfig)SPFarm.Local.GetObject(new Guid(id));"
                + " id + '|' + c.CacheName + '|' + string.Join(\",\", c.Servers) + '|' + c.port + '|' + c.LocalCacheEnabled + c.LocalCacheNotificationPolicyEnabled + '|' + c.LocalTimeOut + '|' + c.LocalCacheNotifcationPolling";
            string[] stored = FrontEnd.Shell(Stored + print).Split('|');
            Assert.Equal(new[] { "Sessions", "cache1,cache2", "22233", "TrueTrue", "00:07:00", "00:03:00" }, stored.Skip(1).ToArray());

            page = FrontEnd.Get(Page, Admin);
            fields = FrontEnd.Fields(page.Body);
            Assert.Equal(new[] { "Sessions", "cache1;cache2", "22233", "on", "7", "on", "3" },
                new[] { fields[Name], fields[Servers], fields[Port], fields[Local], fields[Timeout], fields[Notify], fields[Polling] });

            Submit(page, new Dictionary<string, string> { { Servers, "cache3" }, { Timeout, "12" } });
            string[] again = FrontEnd.Shell(Stored + print).Split('|');
            Assert.Equal(new[] { stored[0], "cache3", "00:12:00" }, new[] { again[0], again[2], again[5] });
        }

        [Fact]
        public void SavingWithoutServersOrPortShowsTheErrorAndStoresNothing()
        {
            NewFarm();
            FrontEnd.Reply page = FrontEnd.Get(Page, Admin);
            Assert.Contains("All fields must be filled in", Submit(page, new Dictionary<string, string> { { Name, "Sessions" }, { Port, "22233" } }).Body);
            Assert.Contains("All fields must be filled in", Submit(page, new Dictionary<string, string> { { Servers, "cache1" } }).Body);
            Assert.Equal("True", FrontEnd.Shell(Stored + "id == null"));
        }

        [Fact]
        public void AutoDetectFillsTheServersRunningAnOnlineDistributedCacheAndTheDefaultCacheName()
        {
            FrontEnd.Shell("foreach (var s in SPFarm.Local.Servers) foreach (var i in s.ServiceInstances) { i.Status = SPObjectStatus.Disabled; i.Update(); }");
            Dictionary<string, string> typed = new Dictionary<string, string> { { Name, "mine" }, { Servers, "host1" } };
            Dictionary<string, string> fields = FrontEnd.Fields(Submit(FrontEnd.Get(Page, Admin), typed, P + "InputAutoDetect$AutoDetectBtn").Body);
            Assert.Equal(new[] { "mine", "host1" }, new[] { fields[Name], fields[Servers] });

            string farm = FrontEnd.Shell(@"
                var dc = new Microsoft.SharePoint.DistributedCaching.Utilities.SPDistributedCacheService();
                var other = new SPService(""Other"", SPFarm.Local);
                foreach (var name in new[] { ""DC1"", ""OFF"", ""WEB"", ""DC2"" })
                {
                    var server = new SPServer(name, SPFarm.Local);
                    server.Update();
                    var instance = new SPServiceInstance(name, server, name == ""WEB"" ? other : dc);
                    if (name == ""OFF"") instance.Update(); else instance.Provision();
                }
                SPFarm.Local.Id");
            fields = FrontEnd.Fields(Submit(FrontEnd.Get(Page, Admin), typed, P + "InputAutoDetect$AutoDetectBtn").Body);
            Assert.Equal(new[] { "DistributedDefaultCache_" + farm, "DC1;DC2" }, new[] { fields[Name], fields[Servers] });
        }

        [Fact]
        public void TheWrapperThrowsWithoutServiceAndOtherwiseReturnsTheStoredCacheWithItsLocalCache()
        {
            // This process's farm: no stored settings and no distributed cache host yet.
            Assert.Throws<SPDistributedCacheWrapperNoService>(() => SPDistributedCacheWrapper.Cache);

            SPWrapperStoredConfig config = new SPWrapperStoredConfig("stored", SPFarm.Local)
            {
                CacheName = "Stored", Servers = new List<string> { "host1", "host2" }, port = "22244",
                LocalTimeOut = TimeSpan.FromHours(1), LocalCacheNotifcationPolling = TimeSpan.FromMilliseconds(1)
            };
            config.Update();
            SPPropertyObject<SPFarm>.AddOrUpdateProperty(SPFarm.Local, "SIAppFabricWrapperConfigKey", config.Id.ToString());

            DataCache cache = SPDistributedCacheWrapper.Cache;
            cache.Put("list", new List<int> { 1 });
            DataCache other = new DataCacheFactory(new DataCacheFactoryConfiguration { Servers = new[] { new DataCacheServerEndpoint("host2", 22244) } }).GetCache("Stored");
            Assert.Equal(new List<int> { 1 }, (List<int>)other.Get("list"));
            Assert.Same(cache.Get("list"), cache.Get("list"));
            other.Put("list", new List<int> { 2 });
            Thread.Sleep(20);
            Assert.Equal(new List<int> { 2 }, (List<int>)cache.Get("list"));
        }

        [Fact]
        public void WithoutStoredSettingsTheWrapperUsesTheDetectedHostsAndTheDefaultCacheName()
        {
            NewFarm();
            Assert.Equal("True", FrontEnd.Shell(@"
                var server = new SPServer(""DC9"", SPFarm.Local);
                server.Update();
                new SPServiceInstance(""DC9"", server, new Microsoft.SharePoint.DistributedCaching.Utilities.SPDistributedCacheService()).Provision();
                var cache = RenleDor.SharePoint.AppFabric.Wrapper.SPDistributedCacheWrapper.Cache;
                cache.Put(""list"", new List<int> { 1 });
                var other = new Microsoft.ApplicationServer.Caching.DataCacheFactory(new Microsoft.ApplicationServer.Caching.DataCacheFactoryConfiguration
                    { Servers = new[] { new Microsoft.ApplicationServer.Caching.DataCacheServerEndpoint(""DC9"", 22233) } }).GetCache(""DistributedDefaultCache_"" + SPFarm.Local.Id);
                !object.ReferenceEquals(cache.Get(""list""), cache.Get(""list"")) && ((List<int>)other.Get(""list""))[0] == 1"));
        }
    }
}
