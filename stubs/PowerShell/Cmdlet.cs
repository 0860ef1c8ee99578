// Stand-in for PowerShell's cmdlet API (System.Management.Automation): the cmdlet base class with its
// command runtime, and the attributes that name a cmdlet and its parameters. Cmdlet.Invoke() runs a
// cmdlet as the engine does once its parameters are bound: BeginProcessing, ProcessRecord, EndProcessing,
// its objects written to the command runtime (a list that Invoke returns, unless one was set).
using System;
using System.Collections;
using System.Collections.Generic;

namespace System.Management.Automation
{
    public interface ICommandRuntime
    {
        void WriteObject(object sendToPipeline);
        void WriteObject(object sendToPipeline, bool enumerateCollection);
        void WriteVerbose(string text);
    }

    public abstract class Cmdlet
    {
        public ICommandRuntime CommandRuntime { get; set; }

        protected virtual void BeginProcessing() { }
        protected virtual void ProcessRecord() { }
        protected virtual void EndProcessing() { }

        public void WriteObject(object sendToPipeline) { CommandRuntime.WriteObject(sendToPipeline); }
        public void WriteObject(object sendToPipeline, bool enumerateCollection) { CommandRuntime.WriteObject(sendToPipeline, enumerateCollection); }
        public void WriteVerbose(string text) { CommandRuntime.WriteVerbose(text); }

        /// <summary>Runs the cmdlet and returns the objects it wrote.</summary>
        public IEnumerable Invoke()
        {
            List<object> results = new List<object>();
            if (CommandRuntime == null) CommandRuntime = new DefaultCommandRuntime(results);
            BeginProcessing();
            ProcessRecord();
            EndProcessing();
            return results;
        }

        private sealed class DefaultCommandRuntime : ICommandRuntime
        {
            private readonly List<object> _Output;
            public DefaultCommandRuntime(List<object> output) { _Output = output; }

            public void WriteObject(object sendToPipeline) { _Output.Add(sendToPipeline); }

            public void WriteObject(object sendToPipeline, bool enumerateCollection)
            {
                IEnumerable items = sendToPipeline as IEnumerable;
                if (!enumerateCollection || items == null || sendToPipeline is string) _Output.Add(sendToPipeline);
                else foreach (object item in items) _Output.Add(item);
            }

            public void WriteVerbose(string text) { }
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class CmdletAttribute : Attribute
    {
        public CmdletAttribute(string verbName, string nounName) { VerbName = verbName; NounName = nounName; }
        public string VerbName { get; private set; }
        public string NounName { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = true)]
    public sealed class ParameterAttribute : Attribute
    {
        public ParameterAttribute() { Position = int.MinValue; }
        public int Position { get; set; }
        public bool Mandatory { get; set; }
        public bool ValueFromPipeline { get; set; }
    }

    public static class VerbsCommon
    {
        public const string Get = "Get";
    }
}
