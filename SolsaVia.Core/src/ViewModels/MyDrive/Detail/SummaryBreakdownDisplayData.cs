/*
 * An immutable pair of a title and a display value, both set once through the constructor and
 * never checked for null.
 */
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using Bellalin.Mobile.Presentation.Base;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.ViewModels;
using Bellalin.Mobile.ViewModels.UiData.ValidationData;

namespace SolsaVia.Core.ViewModels.MyDrive.Detail
{
    [ExcludeFromCodeCoverage]
    public sealed class SummaryBreakdownDisplayData
    {
        public SummaryBreakdownDisplayData(
           string title,
           string value
           )
        {
            Title = title;
            Value = value;
        }

        public string Title { get; }

        public string Value { get; }
    }
}
