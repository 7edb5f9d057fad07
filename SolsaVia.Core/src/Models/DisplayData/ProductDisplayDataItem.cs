/*
 * Immutable row of up to two title/value pairs. The second pair is optional and stays null when
 * only one title and value are passed.
 */
using System.Diagnostics.CodeAnalysis;

namespace SolsaVia.Core.Models.DisplayData
{
    [ExcludeFromCodeCoverage]
    public class ProductDisplayDataItem
    {
        public ProductDisplayDataItem(string titleOne, string valueOne, string titleTwo = null, string valueTwo = null)
        {
            TitleOne = titleOne;
            TitleTwo = titleTwo;
            ValueOne = valueOne;
            ValueTwo = valueTwo;
        }

        public string TitleOne { get; }
        public string TitleTwo { get; }

        public string ValueOne { get; }
        public string ValueTwo { get; }
    }
}
