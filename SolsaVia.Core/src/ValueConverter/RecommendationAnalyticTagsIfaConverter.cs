/*
 * Rewrites a recommendation's analytics tags from its CreativeId. Each of four known creative IDs
 * maps to a short tag, which the OfferTags formats turn into the action tag, the page tag and
 * every user action's tag. An unknown or null ID, or a null recommendation, returns the input
 * unchanged.
 */
using System.Linq;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Models.Recommendations;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.StringResources.Analytics;

namespace SolsaVia.Core.ValueConverter
{
    public static class RecommendationAnalyticTagsIfaConverter
    {
        const string MotorTag = "motor";
        const string MultiCarTag = "multicar";
        const string BreakdownRescueTag = "rescue";
        const string TravelTag = "travel";

        public static Recommendation GetRecommendationWithUpdatedTags(Recommendation recommendation)
        {
            // A null recommendation gives a null CreativeId and falls to the discard arm, so it is
            // never dereferenced below.
            var newTag = recommendation?.CreativeId switch
            {
                "SOLSAVIA_LP.MAMotorPenLP" => MotorTag,
                "SOLSAVIA_LP.MAMultiVehLP" => MultiCarTag,
                "SOLSAVIA_LP.MARescueGenLP" => BreakdownRescueTag,
                "SOLSAVIA_LP.MATravelLP" => TravelTag,
                _ => null
            };

            if (newTag.IsNotNullOrEmpty())
            {
                recommendation.ActionTag = string.Format(OfferTags.SafeOfferActionTagFormat, newTag);
                recommendation.PageTag = string.Format(OfferTags.SafeOfferPageTagFormat, newTag);

                // A null or empty Actions list is skipped; otherwise every action gets the same
                // buffer-screen tag, overwriting its old one, and the same mutated instance is
                // returned.
                if (recommendation.Actions?.Any() == true)
                {
                    foreach (var userAction in recommendation.Actions)
                    {
                        userAction.ActionTag = string.Format(OfferTags.SafeOfferBufferScreenCtaTagFormat, newTag);
                    }
                }
            }

            return recommendation;
        }
    }
}
