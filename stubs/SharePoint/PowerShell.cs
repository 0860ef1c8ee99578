// Stand-in for SharePoint's cmdlet bases (Microsoft.SharePoint.PowerShell): a cmdlet's record is
// processed by InternalProcessRecord; a Get cmdlet writes each object RetrieveDataObjects returns,
// a New cmdlet the object CreateDataObject returns.
using System.Collections.Generic;
using System.Management.Automation;

namespace Microsoft.SharePoint.PowerShell
{
    public abstract class SPCmdlet : Cmdlet
    {
        protected override void ProcessRecord() { InternalProcessRecord(); }
        protected abstract void InternalProcessRecord();
    }

    public abstract class SPGetCmdletBase<TCmdletObject> : SPCmdlet
    {
        protected abstract IEnumerable<TCmdletObject> RetrieveDataObjects();

        protected override void InternalProcessRecord()
        {
            IEnumerable<TCmdletObject> objects = RetrieveDataObjects();
            if (objects != null) foreach (TCmdletObject dataObject in objects) WriteObject(dataObject);
        }
    }

    public abstract class SPNewCmdletBase<TCmdletObject> : SPCmdlet
    {
        protected abstract TCmdletObject CreateDataObject();

        protected override void InternalProcessRecord()
        {
            TCmdletObject dataObject = CreateDataObject();
            if (dataObject != null) WriteObject(dataObject);
        }
    }
}
