using System;

namespace Bellalin.Mobile.Presentation.Elements
{
    public enum ElementLargeActionWithImageStyle
    {
        Promotion,
    }
}
