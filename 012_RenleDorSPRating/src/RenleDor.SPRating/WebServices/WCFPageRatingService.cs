using System;
using System.Collections.Generic;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using System.ServiceModel;
using System.Xml.Serialization;
using System.ServiceModel.Web;
using Microsoft.SharePoint.Utilities;

namespace RenleDor.WebServices
{
    /// <summary>
    /// Does all voting, moderation and comment stuff on client and server side
    /// </summary>
    [ServiceContract]
    public interface PageRatingInterface
    {
            /// <summary>
            /// Registers a new vote for a page and returns the list average and number of votes
            /// </summary>
            /// 
            /// <remarks>
            /// This method is called with $.ajax (jQuery), same as the method to delete comments
            /// </remarks>        
            [OperationContract]
            [WebGet(UriTemplate = "setvote/{ListUrl}/{RateFieldValueStr}/{PageUrl}/{Comment}", 
                ResponseFormat = WebMessageFormat.Json)]
            RatingStats SetVote(string ListUrl, string RateFieldValueStr, string PageUrl, string Comment);


            /// <summary>
            /// Registers a new vote for a page on behalf of the given user and returns the list average and number of votes
            /// </summary>
            /// 
            /// <remarks>
            /// AnonymousRating uses setvoteanon
            /// </remarks>        
            [OperationContract]
            [WebGet(UriTemplate = "setvoteanon/{CurrentUserLoginName}/{ListUrl}/{RateFieldValueStr}/{PageUrl}/{Comment}", 
                ResponseFormat = WebMessageFormat.Json)]
            RatingStats SetVoteAnon(string CurrentUserLoginName, string ListUrl, string RateFieldValueStr, string PageUrl, string Comment);
               
                /// <summary>
                /// Deletes the comment of the given user for the page
                /// </summary>
                [OperationContract]
                [WebGet(UriTemplate = "deletecomment/{ListUrl}/{LoginName}/{PageUrl}", 
                    ResponseFormat = WebMessageFormat.Json)]
                void DeleteComment(string ListUrl, string LoginName, string PageUrl);

                /// <summary>
                /// Approves a comment so it can be viewed
                /// </summary>
                [OperationContract]
                [WebGet(UriTemplate = "approvecomment/{ListUrl}/{LoginName}/{ItemIdStr}", 
                    ResponseFormat = WebMessageFormat.Json)]
                void ApproveComment(string ListUrl, string LoginName, string ItemIdStr);

                /// <summary>
                /// jqueried webmethod to return list rating and number of votes
                /// </summary>
                [OperationContract]
                [WebGet(UriTemplate = "getaverage/{ListUrl}/{PageUrl}", 
                    ResponseFormat = WebMessageFormat.Json)]
                List<string> GetAverage(string ListUrl, string PageUrl);

                /// <summary>
                /// jqueried webmethod to return list of comments
                /// </summary>
                [OperationContract]
                [WebGet(UriTemplate = "getcomments/{ListUrl}/{PageUrl}/{DeleteImageUrl}", 
                    ResponseFormat = WebMessageFormat.Json)]
                List<string> GetComments(string ListUrl, string PageUrl, string DeleteImageUrl);
    }
}
