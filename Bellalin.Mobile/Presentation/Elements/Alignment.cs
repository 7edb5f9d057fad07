/*
 * Horizontal placements that an element's content can be given.
 */
using System;

namespace Bellalin.Mobile.Presentation.Elements
{
    public enum Alignment
    {
        Center,
        Centre,
        Right,
        Start,
    }
}
