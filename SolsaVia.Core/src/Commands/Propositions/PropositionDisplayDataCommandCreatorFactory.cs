/*
 * Maps each proposition type to the name of a registered command creator and resolves that creator
 * from the application container on request. The static table holds names rather than instances,
 * so the container decides the lifetime of each creator; a type absent from the table yields null
 * instead of an exception.
 */
using System.Collections.Generic;
using Bellalin.Mobile.Application.Support.Injection.Container;
using Bellalin.Mobile.Models.Propositions;
using Bellalin.Mobile.ViewModels.DisplayData.Propositions;

namespace SolsaVia.Core.Commands.Propositions
{
    public class PropositionDisplayDataCommandCreatorFactory: IPropositionDisplayDataCommandCreatorFactory
    {
        /// <summary>
        /// Keys are registration names; nameof keeps most of them in step with class renames, while
        /// the Sherpa entry is a literal string that must be updated by hand.
        /// </summary>
        private static readonly IDictionary<PropositionType, string> PropositionTypeCommandCreatorMappings = new Dictionary<PropositionType, string>
        {
            {PropositionType.BellalinCommunityFund, nameof(BellalinCommunityFundPropositionDisplayDataCommandCreator)},
            {PropositionType.BellalinPlusOtherCars, nameof(BellalinPlusOtherCarsPropositionDisplayDataCommandCreator)},
            {PropositionType.DayInsure, nameof(DayInsurePropositionDisplayDataCommandCreator)},
            {PropositionType.ItTakesBellalin, nameof(ItTakesBellalinPropositionDisplayDataCommandCreator)},
            {PropositionType.MidLife, nameof(MidLifePropositionDisplayDataCommandCreator)},
            {PropositionType.Sherpa, "SherpaPropositionDisplayDataCommandCreator"},
            {PropositionType.OneBellalin, nameof(OneBellalinPropositionDisplayDataCommandCreator)},
        };

        public IPropositionDisplayDataCommandCreator GetPropositionDisplayDataCommandCreator(PropositionType propositionType)
        {
            IPropositionDisplayDataCommandCreator commandCreator = null;

            if (PropositionTypeCommandCreatorMappings.TryGetValue(propositionType, out string commandCreatorName))
            {
                // Resolves by interface plus name, so every listed name has to be registered for
                // IPropositionDisplayDataCommandCreator in the container.
                commandCreator = AppContainerProxy.Instance.GetInstance<IPropositionDisplayDataCommandCreator>(commandCreatorName);
            }

            return commandCreator;
        }
    }
}
