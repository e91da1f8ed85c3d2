/*
 * Holds one query condition as a key, a value and a comparison operator. The operator is EQ unless
 * it is set.
 */
namespace DaldaRel.Data.Models.DTO
{
    public class ReportQueryFilter
    {
        public enum QueryOperator
        {
            EQ,
            GT,
            LT,
            BTW,
            IN,
            LIKE,
            GTE,
            LTE
        }

        public string Key { get; set; }

        /// <summary>
        /// The value is an object, so what it holds is left to the code that reads it.
        /// </summary>
        public object Value { get; set; }
        public QueryOperator Operator { get; set; } = QueryOperator.EQ;
    }
}
