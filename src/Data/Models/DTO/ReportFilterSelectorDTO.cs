/*
 * Collects database rows into four parallel lists, so index i in Keys, Values, Lines and FKs
 * describes the same row.
 */
using System.Collections.Generic;
using System.Data.Common;

namespace DaldaRel.Data.Models.DTO
{
    public class ReportFilterSelectorDTO
    {
        public List<object> Keys { get; set; }
        public List<string> Values { get; set; }
        public List<string> Lines { get; set; }
        public List<int> FKs { get; set; }

        public ReportFilterSelectorDTO()
        {
            Keys = new List<object>();
            Values = new List<string>();
            Lines = new List<string>();
            FKs = new List<int>();
        }

        /// <summary>
        /// Reads the reader's current row by column position 0 to 3. Column 0 may be any type,
        /// columns 1 and 2 must be strings (a DBNull throws on the cast) and column 3 must be an
        /// int.
        /// </summary>
        public void Add(DbDataReader dbDataReader)
        {
            Keys.Add(dbDataReader.GetValue(0));
            Values.Add((string)dbDataReader.GetValue(1));
            Lines.Add((string)dbDataReader.GetValue(2));
            FKs.Add(dbDataReader.GetInt32(3));
        }
    }
}
