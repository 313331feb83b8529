/*
 * Builds a flat JSON object with a UserId key plus one key per MetricsData entry; a null
 * MetricsData yields only UserId, and an entry keyed UserId overwrites it.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace EvdaLor.Utils
{
    public class AppsFlyerMetrics
    {
        public string UserId { get; set; }

        public IDictionary<string, string> MetricsData { get; set; }

        public string ToJson()
        {
            var result = new JObject();
            result["UserId"] = UserId;
            foreach (var pair in MetricsData ?? new Dictionary<string, string>())
            {
                result[pair.Key] = pair.Value;
            }

            return result.ToString();
        }
    }
}
