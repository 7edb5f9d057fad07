using System;
using System.Collections.Generic;
using SQLite;

namespace Bellalin.Mobile.Repositories.Models
{
    /// <summary>
    /// A message to the customer from the communication centre (a row of the local database).
    /// </summary>
    public class Message
    {
        [PrimaryKey]
        public string Id { get; set; }

        public string Title { get; set; }

        public string Body { get; set; }

        /// <summary>
        /// The message's analytics tag.
        /// </summary>
        public string Tag { get; set; }

        public DateTime Created { get; set; }

        public bool IsHighPriority { get; set; }

        public bool IsRead { get; set; }

        /// <summary>
        /// The message's actions, stored in their own table and attached when read.
        /// </summary>
        [Ignore]
        public IList<MessageAction> Actions { get; set; } = new List<MessageAction>();
    }
}
