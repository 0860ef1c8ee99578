using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace BackEnd.Tests
{
    /// <summary>The front end (stubs/site/start --no-build), started once for the run on a free loopback port.</summary>
    public static class FrontEnd
    {
        private static readonly Lazy<string> _Url = new Lazy<string>(Start);
        private static readonly HttpClient Client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false }) { Timeout = TimeSpan.FromMinutes(3) };

        public static string Url { get { return _Url.Value; } }

        public static string Repo
        {
            get
            {
                string dir = AppDomain.CurrentDomain.BaseDirectory;
                while (!File.Exists(Path.Combine(dir, "BackEnd.sln"))) dir = Path.GetDirectoryName(dir.TrimEnd('/'));
                return dir;
            }
        }

        /// <summary>The web root the front end serves, which is also SharePoint's hive for in-process tests.</summary>
        public static string Hive { get { return Path.Combine(Repo, "stubs/site/bin/root"); } }

        private static string Start()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            ProcessStartInfo info = new ProcessStartInfo("bash", "\"" + Repo + "/stubs/site/start\" --no-build")
            {
                UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true
            };
            info.EnvironmentVariables["PORT"] = port.ToString();
            info.EnvironmentVariables["PARENT_PID"] = Process.GetCurrentProcess().Id.ToString();
            Process process = Process.Start(info);
            process.OutputDataReceived += delegate { };
            process.ErrorDataReceived += delegate { };
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            string url = "http://127.0.0.1:" + port;
            Environment.SetEnvironmentVariable("SP_HIVE", Hive);
            for (DateTime end = DateTime.Now.AddMinutes(3); DateTime.Now < end; Thread.Sleep(500))
            {
                try { if (Client.GetAsync(url + "/default.aspx").Result.StatusCode == HttpStatusCode.OK) return url; }
                catch (AggregateException) { }
            }
            throw new TimeoutException("The front end did not start.");
        }

        public sealed class Reply
        {
            public HttpStatusCode Status;
            public string Body;
            public string Location;
            public string ContentDisposition;
            public byte[] Bytes;
        }

        private static Reply Send(HttpMethod method, string path, string user, HttpContent content)
        {
            HttpRequestMessage request = new HttpRequestMessage(method, Url + path) { Content = content };
            if (user != null) request.Headers.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.UTF8.GetBytes(user + ":x")));
            HttpResponseMessage response = Client.SendAsync(request).Result;
            byte[] bytes = response.Content.ReadAsByteArrayAsync().Result;
            return new Reply
            {
                Status = response.StatusCode, Bytes = bytes, Body = Encoding.UTF8.GetString(bytes),
                Location = response.Headers.Location == null ? null : response.Headers.Location.ToString(),
                ContentDisposition = response.Content.Headers.ContentDisposition == null ? null : response.Content.Headers.ContentDisposition.ToString()
            };
        }

        public static Reply Get(string path, string user = null) { return Send(HttpMethod.Get, path, user, null); }

        public static Reply Post(string path, IDictionary<string, string> form, string user = null)
        {
            return Send(HttpMethod.Post, path, user, new FormUrlEncodedContent(form));
        }

        /// <summary>Posts the page's form back: its fields as served, changed by the given values.</summary>
        public static Reply PostBack(string path, Reply page, IDictionary<string, string> values, string user = null)
        {
            Dictionary<string, string> form = Fields(page.Body);
            foreach (KeyValuePair<string, string> value in values)
                if (value.Value == null) form.Remove(value.Key); else form[value.Key] = value.Value;
            return Post(path, form, user);
        }

        /// <summary>The form's inputs as a browser would post them (checked boxes only, no buttons).</summary>
        public static Dictionary<string, string> Fields(string html)
        {
            Dictionary<string, string> fields = new Dictionary<string, string>();
            foreach (Match input in Regex.Matches(html, "<input[^>]*>"))
            {
                string tag = input.Value;
                string name = Attribute(tag, "name"), type = (Attribute(tag, "type") ?? "text").ToLowerInvariant();
                if (name == null || type == "submit" || type == "button" || (type == "checkbox" || type == "radio") && !tag.Contains("checked")) continue;
                fields[name] = WebUtility.HtmlDecode(Attribute(tag, "value") ?? (type == "checkbox" ? "on" : ""));
            }
            foreach (Match area in Regex.Matches(html, "<textarea[^>]*name=\"([^\"]+)\"[^>]*>(.*?)</textarea>", RegexOptions.Singleline))
                fields[area.Groups[1].Value] = WebUtility.HtmlDecode(area.Groups[2].Value);
            return fields;
        }

        private static string Attribute(string tag, string name)
        {
            Match match = Regex.Match(tag, "\\s" + name + "=\"([^\"]*)\"");
            return match.Success ? match.Groups[1].Value : null;
        }

        /// <summary>Runs C# statements in the front end's management shell; returns what they print.</summary>
        public static string Shell(string code)
        {
            Reply reply = Send(HttpMethod.Post, "/_admin/shell.ashx", null, new StringContent(code.Replace("{url}", Url)));
            if (reply.Status != HttpStatusCode.OK || reply.Body.Contains("error CS")) throw new InvalidOperationException(reply.Body);
            return reply.Body.Trim();
        }
    }
}
