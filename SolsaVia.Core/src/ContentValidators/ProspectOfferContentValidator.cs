/*
 * Decides whether prospect offer content can be shown. The content and its offer list must be
 * present, and every offer needs non-empty headline, summary, action text and action tag, plus
 * absolute, well-formed image and action URLs.
 */
using System;
using System.Linq;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Services.Content;
using SolsaVia.Core.Models;

namespace SolsaVia.Core.ContentValidators
{
    public class ProspectOfferContentValidator : IContentValidator<ProspectOfferContent>
    {
        public bool Validate(ProspectOfferContent content)
        {
            // An empty offer list passes, because All returns true when there are no elements.
            return content != null &&
                   content.ProspectOffers != null &&
                   content.ProspectOffers.All(IsOfferValid);
        }

        private bool IsOfferValid(ProspectOffer offer)
        {
            return offer.Headline.IsNotNullOrEmpty() &&
                   offer.Summary.IsNotNullOrEmpty() &&
                   offer.ActionText.IsNotNullOrEmpty() &&
                   offer.ActionTag.IsNotNullOrEmpty() &&
                   Uri.IsWellFormedUriString(offer.ImageUrl, UriKind.Absolute) &&
                   Uri.IsWellFormedUriString(offer.ActionUrl, UriKind.Absolute);
        }
    }
}
