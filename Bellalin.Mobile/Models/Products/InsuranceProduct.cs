/*
 * Adds optional start and last-cover dates to a product.
 */
using System;

namespace Bellalin.Mobile.Models.Products
{
    public class InsuranceProduct : Product
    {
        public DateTime? StartDate { get; set; }

        public DateTime? LastDateOfCover { get; set; }
    }
}
