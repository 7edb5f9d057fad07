namespace Bellalin.Mobile.Presentation.Elements
{
    /// <summary>
    /// A fund a payment can be allocated to. SuggestedAllocation is the percentage chosen for it,
    /// null while none is chosen.
    /// </summary>
    public class Fund
    {
        public string Code { get; set; }

        public string Name { get; set; }

        public bool IsSoftClosed { get; set; }

        public int? SuggestedAllocation { get; set; }
    }
}
