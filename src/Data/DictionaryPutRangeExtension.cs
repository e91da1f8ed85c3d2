/*
 * Adds a batch of key-schema pairs to a header dictionary in one call and returns the same
 * dictionary so calls can be chained.
 */
using System;
using System.Collections.Generic;

namespace DaldaRel.Data
{
    public static class DictionaryPutRangeExtension
    {
        public static Dictionary<ReportHeadersSeeder.Items, ReportHeadersSeeder.HeaderSchema> PutRange(this Dictionary<ReportHeadersSeeder.Items, ReportHeadersSeeder.HeaderSchema> dic, params Tuple<ReportHeadersSeeder.Items, ReportHeadersSeeder.HeaderSchema>[] list)
        {
            foreach (Tuple<ReportHeadersSeeder.Items, ReportHeadersSeeder.HeaderSchema> schema in list)
            {
                // Dictionary.Add throws on a key that is already present, and pairs added before
                // that one stay in the dictionary.
                dic.Add(schema.Item1, schema.Item2);
            }

            return dic;
        }
    }
}
