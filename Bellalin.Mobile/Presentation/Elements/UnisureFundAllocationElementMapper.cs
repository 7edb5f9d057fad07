using System;

namespace Bellalin.Mobile.Presentation.Elements
{
    /// <summary>
    /// One fund's percentage field on the allocation edit screen, starting empty: each text the
    /// customer enters is handed on.
    /// </summary>
    public class UnisureFundAllocationElementMapper : IUnisureFundAllocationElementMapper
    {
        public ElementEditableValueViewModel CreateEditableFundElement(Fund fund, string securePolicyNumber, int index, Action<string> onInput) =>
            new ElementEditableValueViewModel(fund.Name, null, onInput, "%");
    }
}
