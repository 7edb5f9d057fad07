/*
 * Provides prospect offers, served from a stored copy when one exists and otherwise fetched from
 * the content service. With a stored copy, GetProspectOffers returns it at once and starts a
 * refresh in the background without awaiting it. A fresh result therefore appears only on a later
 * call. RefreshProspectOffers fetches the content with a timeout, records performance start and
 * end markers, and writes successful results to the repository. If that write fails, the stored
 * copy is removed, so the next call falls back to the first-sync path.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Configuration.Models;
using Bellalin.Mobile.Application.Support.Diagnostics;
using Bellalin.Mobile.Application.Support.Logging;
using Bellalin.Mobile.Models.Results;
using Bellalin.Mobile.Models.Results.Errors;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.Services;
using Bellalin.Mobile.Services.Content;
using SolsaVia.Core.Models;
using SolsaVia.Core.StringResources.AppDynamics;

namespace SolsaVia.Core.Behaviors.ProspectOffers
{
    public class ProspectOffersBehavior : IProspectOffersBehavior
    {
        /// <summary>
        /// These four values together identify the offers content to retrieve.
        /// </summary>
        private const string ContentIdentifier = "offers";
        private const string ContentArea = "solsavia-prospect";
        private const string ContentVersion = "v2";
        private const string ContentLocale = "en-GB";

        private readonly IContentRetrievalService _contentRetrievalService;
        private readonly IContentValidator<ProspectOfferContent> _contentValidator;
        private readonly IBasicRepository<ProspectOfferContent> _prospectOfferRepository;
        private readonly ServerConfiguration _serverConfig;
        private readonly IDiagnosticsTracker _diagnosticsTracker;

        public ProspectOffersBehavior(IContentRetrievalService contentRetrievalService,
                                      IContentValidator<ProspectOfferContent> contentValidator,
                                      IBasicRepository<ProspectOfferContent> prospectOfferRepository,
                                      ServerConfiguration serverConfig,
                                      IDiagnosticsTracker diagnosticsTracker)
        {
            _contentRetrievalService = contentRetrievalService;
            _contentValidator = contentValidator;
            _prospectOfferRepository = prospectOfferRepository;
            _serverConfig = serverConfig;
            _diagnosticsTracker = diagnosticsTracker;
        }

        public async Task<Result<IList<ProspectOffer>>> GetProspectOffers()
        {
            if (await _prospectOfferRepository.DoesExist<ProspectOfferContent>())
            {
                // This is the stored copy as it was before the refresh below runs.
                var result = new Result<IList<ProspectOffer>>(data: (await _prospectOfferRepository.Get<ProspectOfferContent>()).ProspectOffers);

                // The refresh result, including any error, is discarded here. Its effect is only
                // the repository update.
                _ = Task.Run(async () => await RefreshProspectOffers());

                return result;
            }

            return await DoFirstContentSync();
        }

        private async Task<Result<IList<ProspectOffer>>> DoFirstContentSync()
        {
            var prospectResult = await RefreshProspectOffers();

            // A failed first sync is reported as NoResultError, and the original error is not
            // passed on.
            return prospectResult.Error == null
                ? new Result<IList<ProspectOffer>>(data: prospectResult.ResultData.ProspectOffers)
                : new Result<IList<ProspectOffer>>(error: new NoResultError());
        }

        private async Task<ServiceResult<ProspectOfferContent>> RefreshProspectOffers()
        {
            _diagnosticsTracker.GetOperationPerformanceTracker().OperationStarted(Operations.WelcomeFeatureOffers);

            var contentDescription = new ContentDescription(ContentIdentifier,
                                                      ContentArea,
                                                      ContentVersion,
                                                      ContentLocale);

            ServiceResult<ProspectOfferContent> result;

            // The timeout applies to this single retrieval. For example, DefaultTimeoutSeconds of
            // 30 cancels it after 30 seconds. The token source is disposed once the retrieval and
            // the store are finished.
            using (var tokenSource = new CancellationTokenSource(TimeSpan.FromSeconds(_serverConfig.Api.DefaultTimeoutSeconds)))
            {
                // LocalOrRemote passes the location choice to the content service, and the
                // validator is applied to what it returns.
                result = await _contentRetrievalService.RetrieveContentAsync(contentDescription,
                                                                       ContentLocation.LocalOrRemote,
                                                                       _contentValidator,
                                                                       tokenSource.Token);

                // The repository is written only on success, so a failed fetch leaves any earlier
                // stored copy untouched.
                if (result.Error == null)
                {
                    await UpdateRepository(result.ResultData);
                }
            }

            _diagnosticsTracker.GetOperationPerformanceTracker().OperationEnded(Operations.WelcomeFeatureOffers);

            return result;
        }

        private async Task UpdateRepository(ProspectOfferContent content)
        {
            // Update returns false on failure. Removing the entry stops GetProspectOffers from
            // serving stale content and makes the next call sync again.
            if (!await _prospectOfferRepository.Update(content))
            {
                Logger.Log("Failed to store ProspectOfferContent. Purging cache.");
                await _prospectOfferRepository.Remove<ProspectOfferContent>();
            }
        }
    }
}
