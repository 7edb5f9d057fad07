/*
 * Picks the command creator for one proposition type; the card factory treats null as no tap.
 */
namespace Bellalin.Mobile.ViewModels.DisplayData.Propositions
{
    public interface IPropositionDisplayDataCommandCreatorFactory
    {
        IPropositionDisplayDataCommandCreator GetPropositionDisplayDataCommandCreator(PropositionType propositionType);
    }
}
