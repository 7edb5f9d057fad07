/*
 * Builds the offers section from the tailored offers. It awaits the offer list and drops null
 * entries; if any remain, it builds a single SelectInsuranceOffers section at a fixed tier,
 * holding a header item followed by one card per offer. The header's action command and each
 * card's tap command come from the two injected command creators. With no offers the result is an
 * empty list, not null.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Bellalin.Mobile.Behaviors.TailoredOffers;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.ViewModels.DisplayData.Offers;

namespace Bellalin.Mobile.ViewModels.DisplayData.Section
{
    /// <summary>
    /// The "offers for you" section of the dashboard (SelectInsuranceOffers), built from the synced
    /// tailored offers: a header whose link opens the product catalogue, then one card per offer
    /// whose tap opens it. No section while no offer is stored; the dashboard asks again when the
    /// sync reports success.
    /// </summary>
    public class TailoredOffersSectionFactory : IDisplaySectionFactory
    {
        public const string SectionTitle = "Offers for you";
        public const string ViewOffersText = "See more products";
        private const int OffersSectionTier = 200;

        private readonly ITailoredOffersBehavior _tailoredOffersBehavior;
        private readonly IOfferCommandFactory _offerCommandFactory;
        private readonly IOfferSectionHeaderCommandCreator _sectionHeaderCommandCreator;

        public TailoredOffersSectionFactory(ITailoredOffersBehavior tailoredOffersBehavior,
                                            IOfferCommandFactory offerCommandFactory,
                                            IOfferSectionHeaderCommandCreator sectionHeaderCommandCreator)
        {
            _tailoredOffersBehavior = tailoredOffersBehavior;
            _offerCommandFactory = offerCommandFactory;
            _sectionHeaderCommandCreator = sectionHeaderCommandCreator;
        }

        public async Task<IList<DisplayDataSection>> CreateSection()
        {
            IList<DisplayDataSection> sections = new List<DisplayDataSection>();
            // A null result and a list holding only nulls both end here with no section; three
            // entries of which two are null give one card.
            var offers = (await _tailoredOffersBehavior.GetTailoredOffers())?.Where(o => o != null).ToList();
            if (offers == null || offers.Count == 0)
            {
                return sections;
            }

            // The header always comes first, so the card for offer n sits at item index n + 1 in
            // the section.
            var items = new List<BaseDisplayData>
            {
                new ListSectionHeaderDisplayData(SectionTitle)
                {
                    ActionText = ViewOffersText,
                    ActionCommand = _sectionHeaderCommandCreator.CreateViewOffersCommand()
                }
            };
            // Each card's Tag is the offer's CreativeId and its only element is the offer title;
            // the true argument is passed unchanged to the command factory.
            items.AddRange(offers.Select(offer => new CardDisplayData
            {
                Tag = offer.CreativeId,
                Elements = new List<ElementViewModel> { new ElementTextViewModel(offer.Title, ElementTextStyle.Title) },
                DisplayDataTappedCommand = _offerCommandFactory.CreateCommandForRecommendation(offer, true)
            }));
            sections.Add(new DisplayDataSection(DisplayDataSectionType.SelectInsuranceOffers, items, new DisplayDataPriority { Tier = OffersSectionTier }));
            return sections;
        }
    }
}
