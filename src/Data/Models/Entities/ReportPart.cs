/*
 * Entity that attaches a ReportHeader to a report item as either a top or a bottom part, ordered
 * by Order.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace DaldaRel.Data.Models.Entities
{
    public class ReportPart : BaseModel
    {
        /// <summary>
        /// Values for Type: 0 marks a top part and 1 marks a bottom part.
        /// </summary>
        public static int TypeTop = 0;
        public static int TypeBottom = 1;
        public int Type { get; set; }
        public int Order { get; set; }
        [DefaultValue(true)]
        public Boolean IsActive { get; set; } = true;

        public int ReportHeaderId { get; set; }
        public ReportHeader ReportHeader { get; set; }
        public int ReportItemId { get; set; }
        public ReportItem ReportItem { get; set; }
    }
}
