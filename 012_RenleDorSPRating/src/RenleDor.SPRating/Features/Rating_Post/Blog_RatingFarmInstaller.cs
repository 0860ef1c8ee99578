/*
 * Declares the two operations, activating and deactivating, that blog rating installation code can
 * tell apart.
 */
using System.Security.Permissions;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using System.Xml.Schema;
using Microsoft.SharePoint.Workflow;
using System.Web;
namespace RenleDor.SPRating.Features.Blog_Rating
{
    internal enum RatingBlogOperationType { Activate, DeActivate }
}
