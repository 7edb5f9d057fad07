/*
 * SQLite row holding one string value per key. Key is the primary key, so each key has at most one
 * row. The parameterless constructor lets SQLite build instances when reading.
 */
using System.Diagnostics.CodeAnalysis;
using SQLite;

namespace SolsaVia.Core.Models
{
    [ExcludeFromCodeCoverage]
    public class AppSetting
    {
        public AppSetting()
        {

        }

        public AppSetting(string key, string value)
        {
            Key = key;
            Value = value;
        }

        [PrimaryKey]
        public string Key { get; set; }

        public string Value { get; set; }
    }
}
