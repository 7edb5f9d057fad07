/*
 * Matches a payload where the offers are nested under a Content object.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace SolsaVia.Core.Models
{
    [ExcludeFromCodeCoverage]
    [DataContract]
    public class ProspectOfferContent
    {
        /// <summary>
        /// Reading returns Content.Offers, or null when Content is null. Setting replaces the whole
        /// Content wrapper with a new one holding the given list.
        /// </summary>
        public IList<ProspectOffer> ProspectOffers
        {
            get => Content?.Offers;
            set => Content = new ProspectContent { Offers = value };
        }

        [DataMember(Name = "Content", IsRequired = true)]
        protected ProspectContent Content { get; set; }

        public class ProspectContent
        {
            [DataMember(Name = "offers", IsRequired = true)]
            public IList<ProspectOffer> Offers { get; set; }
        }
    }
}
