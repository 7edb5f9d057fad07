/*
 * Carries a quote's type and reference from a header command to the summary screen; DataMember
 * names give the serialized member names.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Bellalin.Mobile.Behaviors.NewBusiness;

namespace SolsaVia.Core.ViewModels.Explore
{
    [ExcludeFromCodeCoverage]
    public sealed class NewBusinessQuoteNavigationData
    {
        [DataMember(Name = "quoteType")]
        public QuoteType QuoteType { get; set; }

        [DataMember(Name = "quoteReference")]
        public string QuoteReference { get; set; }
    }
}
