/*
 * Severity levels for a product status message: Normal or Positive.
 */
using System;

namespace Bellalin.Mobile.ViewModels.Support.Products.Details.Status
{
    public enum StatusSeverity
    {
        Normal,
        Positive,
    }
}
