/*
 * Describes a group account: its numbers, name, type and an optional valuation with its date.
 * Products starts as an empty list, so it can be added to without a null check.
 */
using System;
using System.Collections.Generic;

namespace Bellalin.Mobile.Models.Products
{
    /// <summary>
    /// A workplace or platform account grouping several products.
    /// </summary>
    public class GroupAccount
    {
        public string AccountNumber { get; set; }

        public string SecureAccountNumber { get; set; }

        public string DisplayName { get; set; }

        public GroupAccountType AccountType { get; set; }

        public decimal? Valuation { get; set; }

        public DateTime? ValuationDate { get; set; }

        public IList<GroupProduct> Products { get; set; } = new List<GroupProduct>();
    }
}
