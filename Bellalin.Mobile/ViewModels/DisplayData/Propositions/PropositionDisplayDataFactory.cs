/*
 * Reads the stored customer synchronously, blocking until the repository task completes, and turns
 * each non-null proposition into a card in list order. A missing customer or a null proposition
 * list gives an empty list.
 */
using System.Collections.Generic;
using System.Linq;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.Repositories;
using Customer = Bellalin.Mobile.Models.Customer.Customer;

namespace Bellalin.Mobile.ViewModels.DisplayData.Propositions
{
    /// <summary>
    /// Cards of the propositions offered to the stored customer; tapping one starts its onward journey.
    /// </summary>
    public class PropositionDisplayDataFactory : IPropositionDisplayDataFactory
    {
        private readonly IBasicRepository<Customer> _repository;
        private readonly IPropositionDisplayDataCommandCreatorFactory _commandCreatorFactory;

        public PropositionDisplayDataFactory(IBasicRepository<Customer> repository,
            IPropositionDisplayDataCommandCreatorFactory commandCreatorFactory)
        {
            _repository = repository;
            _commandCreatorFactory = commandCreatorFactory;
        }

        public IList<CardDisplayData> GetDisplayData()
        {
            var customer = _repository.Get<Customer>().GetAwaiter().GetResult();
            var propositions = customer?.Propositions ?? new List<Proposition>();
            return propositions.Where(p => p != null).Select(GetCard).ToList();
        }

        private CardDisplayData GetCard(Proposition proposition)
        {
            var elements = new List<ElementViewModel> { new ElementTextViewModel(proposition.Title, ElementTextStyle.Title) };
            // The body row is added only for a non-empty description, so a card has one or two
            // rows.
            if (!string.IsNullOrEmpty(proposition.Description))
            {
                elements.Add(new ElementTextViewModel(proposition.Description, ElementTextStyle.Body));
            }

            // The creator is looked up for each card; when the factory returns null, the card gets
            // no tap command.
            var commandCreator = _commandCreatorFactory.GetPropositionDisplayDataCommandCreator(proposition.Type);
            // The tag is the type's enum name, for example "MidLife", so two propositions of the
            // same type share a tag.
            return new CardDisplayData
            {
                Tag = proposition.Type.ToString(),
                Elements = elements,
                DisplayDataTappedCommand = commandCreator?.CreatePropositionOnwardJourneyCommand()
            };
        }
    }
}
