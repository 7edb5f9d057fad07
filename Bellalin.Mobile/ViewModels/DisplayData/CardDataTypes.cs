/*
 * Kinds of card data; MyDrive is the only kind defined.
 */
using System;

namespace Bellalin.Mobile.ViewModels.DisplayData
{
    public enum CardDataTypes
    {
        MyDrive,
    }
}
