// Namespaces of SharePoint and SharePoint Server that the parts name in using directives and use
// nothing from (Microsoft.SharePoint.Security, Microsoft.SharePoint.Workflow, Microsoft.Office.Server.Security):
// each holds one internal type so that the namespace exists.
namespace Microsoft.SharePoint.Security { internal static class NamespaceMarker { } }
namespace Microsoft.SharePoint.Workflow { internal static class NamespaceMarker { } }
namespace Microsoft.Office.Server.Security { internal static class NamespaceMarker { } }
