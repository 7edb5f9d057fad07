/*
 * Home insurance data added to the shared policy fields. Additional cover is a heading string
 * paired with a list of item strings, and auto-renewal is a nullable flag.
 */
using System;
using System.Collections.Generic;

namespace SolsaVia.Core.Models.DisplayData.Products
{
    public class HomeDisplayData : ProductDisplayData
    {
        public ProductDisplayDataItem InsuredAddress { get; set; }

        public ProductDisplayDataItem Premium { get; set; }

        public ProductDisplayDataItem Cover { get; set; }

        public Tuple<string, IList<string>> AdditionalCoverItems { get; set; }

        public bool? AutoRenewalOptIn { get; set; }
    }
}
