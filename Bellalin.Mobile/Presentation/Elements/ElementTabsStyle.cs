using System;

namespace Bellalin.Mobile.Presentation.Elements
{
    public enum ElementTabsStyle
    {
        Divider,
        Flat,
    }
}
