using System.Collections.Generic;
using System.Linq;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.Repositories;

namespace Bellalin.Mobile.ViewModels.DisplayData.Propositions
{
    /// <summary>
    /// Cards of the stored offered propositions; tapping one starts its onward journey.
    /// </summary>
    public class PropositionDisplayDataFactory : IPropositionDisplayDataFactory
    {
        private readonly IBasicRepository<OfferedPropositions> _repository;
        private readonly IPropositionDisplayDataCommandCreatorFactory _commandCreatorFactory;

        public PropositionDisplayDataFactory(IBasicRepository<OfferedPropositions> repository,
            IPropositionDisplayDataCommandCreatorFactory commandCreatorFactory)
        {
            _repository = repository;
            _commandCreatorFactory = commandCreatorFactory;
        }

        public IList<CardDisplayData> GetDisplayData()
        {
            var offered = _repository.Get<OfferedPropositions>().GetAwaiter().GetResult();
            var propositions = offered?.Propositions ?? new List<Proposition>();
            return propositions.Select(GetCard).ToList();
        }

        private CardDisplayData GetCard(Proposition proposition)
        {
            var elements = new List<ElementViewModel> { new ElementTextViewModel(proposition.Title, ElementTextStyle.Title) };
            if (!string.IsNullOrEmpty(proposition.Description))
            {
                elements.Add(new ElementTextViewModel(proposition.Description, ElementTextStyle.Body));
            }

            var commandCreator = _commandCreatorFactory.GetPropositionDisplayDataCommandCreator(proposition.Type);
            return new CardDisplayData
            {
                Tag = proposition.Type.ToString(),
                Elements = elements,
                DisplayDataTappedCommand = commandCreator?.CreatePropositionOnwardJourneyCommand()
            };
        }
    }
}
