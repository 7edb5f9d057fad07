using System;

namespace Bellalin.Mobile.Presentation.Elements
{
    public interface IUnisureFundAllocationElementMapper
    {
        /// <summary>
        /// The percentage field of one fund; index is the fund's place in the list being edited and
        /// onInput receives each text entered.
        /// </summary>
        ElementEditableValueViewModel CreateEditableFundElement(Fund fund, string securePolicyNumber, int index, Action<string> onInput);
    }
}
