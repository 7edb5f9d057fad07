/*
 * Converts insight visibility records to and from JSON strings with Newtonsoft.Json, for storage
 * as plain text.
 */
using Bellalin.Mobile.Models.MyDrive;
using SolsaVia.Core.Models.MyDrive;
using Newtonsoft.Json;

namespace SolsaVia.Core.Extensions
{
    public static class InsightVisibilityRecordTransforms
    {
        public static string AsJsonString(InsightType insightType, int week, int year) =>
            JsonConvert.SerializeObject(new InsightVisibilityRecord(insightType, week, year));

        public static InsightVisibilityRecord FromJsonString(string json) => 
            JsonConvert.DeserializeObject<InsightVisibilityRecord>(json);

        /// <summary>
        /// The default record uses InsightType.None with week 0 and year 0.
        /// </summary>
        public static string DefaultJsonString() =>
            JsonConvert.SerializeObject(new InsightVisibilityRecord(InsightType.None, 0, 0));
    }
}
