/*
 * Entity for a setting value that holds between two dates, tagged by a byte kind.
 */
using System;

namespace DaldaRel.Data.Models.Entities.Authentication
{
    /// <summary>
    /// Time-limited setting row; DataType holds a TimeBoundDataType.
    /// </summary>
    public class TimeBoundData : BaseModel
    {
        /// <summary>
        /// Holds a byte-backed enum value, so (byte)TimeBoundDataType.MnpLimitation is 0.
        /// </summary>
        public byte DataType { get; set; }
        public string Value { get; set; }
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public DateTime InsDate { get; set; }
        public string UserAccountId { get; set; }
    }

    public enum TimeBoundDataType : byte
    {
        MnpLimitation
    }
}
