namespace Bellalin.Mobile.Presentation.Charts
{
    /// <summary>
    /// One slice: its label, its value (slices are sized by their share of the total) and its
    /// colour as a hex string such as "#1A73E8".
    /// </summary>
    public class ChartEntry
    {
        public ChartEntry(string label, double value, string color)
        {
            Label = label;
            Value = value;
            Color = color;
        }

        public string Label { get; }

        public double Value { get; }

        public string Color { get; }
    }
}
