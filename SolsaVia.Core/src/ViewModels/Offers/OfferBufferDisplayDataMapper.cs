/*
 * Turns one Recommendation into flat lists of display rows for three pages: the offer page, its
 * eligibility page and the van cover options. Null details, null actions, empty titles and empty
 * lines are filtered out before rows are made, so a sparse recommendation gives fewer rows rather
 * than blank ones. Detail links and user-action commands come from the offer command factory, and
 * cover-type commands come from the cover option creator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Models.Recommendations;
using Bellalin.Mobile.ViewModels.DisplayData;
using Bellalin.Mobile.ViewModels.DisplayData.Offers;
using Bellalin.Mobile.ViewModels.DisplayData.Offers.Buffer;
using Bellalin.Mobile.ViewModels.Navigation.Data;
using SolsaVia.Core.StringResources;

namespace SolsaVia.Core.ViewModels.Offers
{
    /// <summary>
    /// The rows of an offer's pages. The offer page: its title, each new-business detail's title
    /// and lines, a link to each eligibility page and (when asked) one row per user action. The
    /// eligibility page: the eligibility detail's title and lines, then the user actions. The cover
    /// options (van): one row per van cover type, each opening the offer's web quote journey for that
    /// type.
    /// </summary>
    public class OfferBufferDisplayDataMapper : IOfferBufferDisplayDataMapper
    {
        /// <summary>
        /// Query parameter added to the quote action's URI to carry the chosen cover type.
        /// </summary>
        private const string CoverTypeQueryKey = "coverType";

        private readonly IOfferCommandFactory _offerCommandFactory;
        private readonly ICoverOptionDisplayDataCommandCreator _coverOptionCommandCreator;

        public OfferBufferDisplayDataMapper(IOfferCommandFactory offerCommandFactory, ICoverOptionDisplayDataCommandCreator coverOptionCommandCreator)
        {
            _offerCommandFactory = offerCommandFactory;
            _coverOptionCommandCreator = coverOptionCommandCreator;
        }

        /// <summary>
        /// Detail order is kept. For a recommendation with a non-eligibility detail holding two
        /// lines, followed by an eligibility detail, the rows are: the header, a section header,
        /// two messages, then one link row.
        /// </summary>
        public IList<BaseDisplayData> GetDisplayData(Recommendation recommendation, bool showUserActions)
        {
            var displayData = new List<BaseDisplayData> { new HeaderDisplayData { Title = recommendation.Title } };
            foreach (var detail in Details(recommendation))
            {
                if (detail.Type == DetailType.EligibilityCriteria)
                {
                    var command = _offerCommandFactory.CreateCommandForDetail(detail, recommendation.Context, recommendation.CreativeId);
                    // When the factory returns no command, the row is still added, with neither a
                    // message nor a link.
                    displayData.Add(new MessageWithLinkDisplayData(null, command == null ? null : Tuple.Create(detail.Title, command)));
                }
                else
                {
                    AddDetailLines(displayData, detail);
                }
            }

            if (showUserActions)
            {
                AddUserActions(displayData, recommendation);
            }

            return displayData;
        }

        /// <summary>
        /// There is no header row here, and the user actions are always appended, whereas on the
        /// offer page showUserActions decides.
        /// </summary>
        public IList<BaseDisplayData> GetEligibilityCriteriaDisplayData(Recommendation recommendation)
        {
            var displayData = new List<BaseDisplayData>();
            foreach (var detail in Details(recommendation).Where(d => d.Type == DetailType.EligibilityCriteria))
            {
                AddDetailLines(displayData, detail);
            }

            AddUserActions(displayData, recommendation);
            return displayData;
        }

        public IList<BaseDisplayData> GetCoverOptionDisplayData(Recommendation recommendation)
        {
            // Only the first action with a non-empty URI is used, and its URI and source code
            // serve all three cover types. Without such an action the page gets an empty list, not
            // null.
            var quoteAction = recommendation.Actions?.FirstOrDefault(a => a != null && !string.IsNullOrEmpty(a.Uri));
            if (quoteAction == null)
            {
                return new List<BaseDisplayData>();
            }

            return new[] { OfferStrings.OfferVanTitlePrivateType, OfferStrings.OfferVanTitleSoleTraderType, OfferStrings.OfferVanTitleCompanyType }
                .Select(coverType =>
                {
                    // The cover type is lowercased and escaped before joining. For a URI ending
                    // '/van' and a type 'Sole Trader', the result ends
                    // '/van?coverType=sole%20trader'; '&' replaces '?' when the URI already has a
                    // query.
                    var userAction = new BufferUserAction
                    {
                        Title = coverType,
                        Uri = quoteAction.Uri + (quoteAction.Uri.Contains("?") ? "&" : "?") + CoverTypeQueryKey + "=" + Uri.EscapeDataString(coverType.ToLowerInvariant()),
                        SourceCode = quoteAction.SourceCode
                    };
                    // The command is made once while the list is built, then run on each tap with
                    // the cover type as its parameter.
                    var command = _coverOptionCommandCreator.GetUserActionCommand(userAction, coverType);
                    return (BaseDisplayData)new MessageDisplayData
                    {
                        Message = coverType,
                        DisplayDataTappedCommand = new NonMvvmCrossAsyncCommand(() => command.ExecuteAsync(coverType))
                    };
                })
                .ToList();
        }

        /// <summary>
        /// A null Details list yields no rows instead of throwing.
        /// </summary>
        private static IEnumerable<Detail> Details(Recommendation recommendation) =>
            recommendation.Details?.Where(d => d != null) ?? Enumerable.Empty<Detail>();

        private static void AddDetailLines(IList<BaseDisplayData> displayData, Detail detail)
        {
            if (!string.IsNullOrEmpty(detail.Title))
            {
                displayData.Add(new ListSectionHeaderDisplayData(detail.Title));
            }

            foreach (var line in detail.Items?.Where(i => !string.IsNullOrEmpty(i)) ?? Enumerable.Empty<string>())
            {
                displayData.Add(new MessageDisplayData { Message = line });
            }
        }

        /// <summary>
        /// Actions for which the factory returns no command produce no row at all.
        /// </summary>
        private void AddUserActions(IList<BaseDisplayData> displayData, Recommendation recommendation)
        {
            foreach (var userAction in recommendation.Actions?.Where(a => a != null) ?? Enumerable.Empty<Bellalin.Mobile.Application.Support.Resource.UserAction>())
            {
                var command = _offerCommandFactory.CreateCommandForUserAction(userAction, recommendation.Context, recommendation.CreativeId);
                if (command != null)
                {
                    displayData.Add(new MessageDisplayData { Message = userAction.Title, DisplayDataTappedCommand = command });
                }
            }
        }
    }
}
