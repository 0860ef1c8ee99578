using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
namespace RenleDor.Helpers
{
}
