/*
 * One offer shown to a prospect, read as a data contract. JSON names such as imageUrl and ctaText
 * map onto the properties, and the cta fields become the Action properties. Every member is
 * required, so an offer missing any field fails deserialisation.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Bellalin.Mobile.Presentation.Carousel;

namespace SolsaVia.Core.Models
{
    [ExcludeFromCodeCoverage]
    [DataContract]
    public class ProspectOffer : IProductOffer
    {
        [DataMember(Name = "imageUrl", IsRequired = true)]
        public string ImageUrl { get; set; }

        [DataMember(Name = "headline", IsRequired = true)]
        public string Headline { get; set; }

        [DataMember(Name = "summary", IsRequired = true)]
        public string Summary { get; set; }

        [DataMember(Name = "ctaUrl", IsRequired = true)]
        public string ActionUrl { get; set; }

        [DataMember(Name = "ctaText", IsRequired = true)]
        public string ActionText { get; set; }

        [DataMember(Name = "ctaActionTag", IsRequired = true)]
        public string ActionTag { get; set; }
    }
}
