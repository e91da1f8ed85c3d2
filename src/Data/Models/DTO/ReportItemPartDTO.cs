/*
 * Describes one top or bottom part of a report item from the ReportHeader it points to. It has the
 * same shape as a column header but carries no Hidden flag. ReportItemDTO has already sorted the
 * parts into top and bottom.
 */
using DaldaRel.Data.Models.Entities;

namespace DaldaRel.Data.Models.DTO
{
    public class ReportItemPartDTO
    {
        public string Name { get; set; } 
        public string Title { get; set; }
        public string Type { get; set; }
        public string Description { get; set; }
        public string Class { get; set; }

        public ReportItemPartDTO(ReportPart reportPart)
        {
            Name = reportPart.ReportHeader.Name;
            Title = reportPart.ReportHeader.Title;
            Description = reportPart.ReportHeader.Description;
            Type = reportPart.ReportHeader.ReportHeaderType.Name;
            Class = reportPart.ReportHeader.Class;
        }
    }
}
