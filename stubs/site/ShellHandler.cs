// Stand-in for the SharePoint 2010 Management Shell: a POST to /_admin/shell.ashx runs its body as C#
// statements against the farm, as the farm account, and answers with what they print (Console.Out)
// and the value of a final expression. The front end listens on loopback only.
using System;
using System.IO;
using System.Web;
using Mono.CSharp;
using Microsoft.SharePoint;

namespace BackEnd.Site
{
    public class ShellHandler : IHttpHandler
    {
        private static readonly object _lock = new object();
        private static readonly string[] Usings =
        {
            "System", "System.Linq", "System.Collections.Generic", "Microsoft.SharePoint", "Microsoft.SharePoint.Administration",
            "Microsoft.SharePoint.WebPartPages", "Microsoft.SharePoint.Utilities", "System.Web.UI.WebControls.WebParts"
        };

        private static readonly string[] Framework = { "System.Web", "System.Xml", "System.Xml.Linq", "System.Data" };

        public bool IsReusable { get { return true; } }

        public void ProcessRequest(HttpContext context)
        {
            string code;
            using (StreamReader reader = new StreamReader(context.Request.InputStream)) code = reader.ReadToEnd();
            StringWriter output = new StringWriter();
            context.Response.ContentType = "text/plain";
            lock (_lock)
            {
                TextWriter console = Console.Out;
                Console.SetOut(output);
                try
                {
                    Evaluator evaluator = new Evaluator(new CompilerContext(new CompilerSettings { WarningLevel = 0 }, new StreamReportPrinter(output)));
                    string bin = new Uri(HttpRuntime.BinDirectory).AbsoluteUri;
                    foreach (System.Reflection.Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
                        if (!assembly.IsDynamic && (assembly.CodeBase.StartsWith(bin) || Array.IndexOf(Framework, assembly.GetName().Name) >= 0))
                            evaluator.ReferenceAssembly(assembly);
                    foreach (string name in Usings) evaluator.Run("using " + name + ";");
                    object result = null;
                    bool resultSet = false;
                    SPSecurity.RunWithElevatedPrivileges(delegate { evaluator.Evaluate(code, out result, out resultSet); });
                    if (resultSet) output.WriteLine(result);
                }
                catch (Exception ex)
                {
                    context.Response.StatusCode = 500;
                    output.WriteLine(ex);
                }
                finally { Console.SetOut(console); }
            }
            context.Response.Write(output.ToString());
        }
    }
}
