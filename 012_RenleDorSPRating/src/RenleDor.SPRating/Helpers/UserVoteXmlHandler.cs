using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Microsoft.SharePoint;

namespace RenleDor.Helpers
{
    /// <summary>
    /// Reads and writes the votes of an item, kept in its RateStorage field as the XML of its UserVote items, one vote per login
    /// </summary>
    public class UserVoteXmlHandler : IDisposable
    {
        #region Internal properties
        private XmlSerializer VoteSerializer = new XmlSerializer(typeof(List<UserVote>));
        #endregion

        #region Command area
        /// <summary>
        /// Deserializes the RateStorage field value
        /// </summary>
        /// <returns>The votes, an empty list when nothing is stored</returns>
        public List<UserVote> UnserializeUserVotes(string StoredVotes)
        {
            if (string.IsNullOrEmpty(StoredVotes))
                return new List<UserVote>();

            using (StringReader Reader = new StringReader(StoredVotes))
            {
                return (List<UserVote>)VoteSerializer.Deserialize(Reader);
            }
        }

        /// <summary>
        /// Adds the vote of the login to the current votes, or replaces the one it gave before, and serializes them.
        /// When a web is given (the user votes), the vote gets the date of now and a comment waiting for approval its validation task;
        /// moderation gives none and keeps the vote's date.
        /// </summary>
        /// <returns>The value of the RateStorage field</returns>
        public string SerializeUserVote(string WebUrl, string ListId, string ItemId, List<UserVote> CurrentVoteList,
            string LoginName, string FullName, uint Vote, string Comment, bool CommentApproved, SPWeb Web)
        {
            UserVote NewVote = FindUserVote(CurrentVoteList, LoginName);

            if (NewVote == null)
            {
                NewVote = new UserVote(LoginName, FullName, Vote, Comment, CommentApproved);
                CurrentVoteList.Add(NewVote);
            }
            else
            {
                NewVote.FullName = FullName;
                NewVote.Vote = Vote;
                NewVote.Comment = Comment;
                NewVote.CommentApproved = CommentApproved;
                if (Web != null)
                    NewVote.VoteDate = DateTime.Now;
            }

            if (!CommentApproved && !string.IsNullOrEmpty(Comment) && Web != null)
                new ModeratorHelper(Web).CreateCommentValidationTask(WebUrl, ListId, ItemId, NewVote);

            using (StringWriter Writer = new StringWriter())
            {
                VoteSerializer.Serialize(Writer, CurrentVoteList);
                return Writer.ToString();
            }
        }

        /// <summary>
        /// The vote the login gave, null when it gave none
        /// </summary>
        public UserVote FindUserVote(List<UserVote> Votes, string LoginName)
        {
            return Votes.Find(delegate(UserVote Existing)
            {
                return string.Equals(Existing.LoginName, LoginName, StringComparison.OrdinalIgnoreCase);
            });
        }

        /// <summary>
        /// Serializes the first vote of an item
        /// </summary>
        public string SerializeUserVote(string WebUrl, string ListId, string ItemId, UserVote Vote, SPWeb Web)
        {
            return SerializeUserVote(WebUrl, ListId, ItemId, new List<UserVote>(), Vote.LoginName, Vote.FullName, Vote.Vote,
                Vote.Comment, Vote.CommentApproved, Web);
        }

        /// <summary>
        /// Average of the votes, 0 when there is none
        /// </summary>
        public double GetVoteAverage(List<UserVote> Votes)
        {
            if (Votes.Count == 0)
                return 0;

            double Total = 0;
            foreach (UserVote Vote in Votes)
                Total += Vote.Vote;

            return Total / Votes.Count;
        }

        public void Dispose()
        {
            VoteSerializer = null;
        }
        #endregion
    }
}
