/*
 * Selectable entry in the replace-vehicle screens, made of a title, a selection state, a tag and
 * an action to invoke when it is picked.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace SolsaVia.Core.Models.DisplayData.ReplaceVehicle
{
    [ExcludeFromCodeCoverage]
    public class EnterValueDisplayDataItem
    {
        public EnterValueDisplayDataItem()
        {
        }

        public string Title { get; set; }

        public bool IsSelected { get; set; }

        public Action ItemSelected { get; set; }

        public string Tag { get; set; }
    }
}
