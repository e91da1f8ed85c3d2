/*
 * Exposes the shared ReportHeader behind one item-to-header link as a column description, with its
 * type reduced to its name. It reads nothing from the link row itself, because ReportItemDTO has
 * already done the active filtering and ordering on the links.
 */
using DaldaRel.Data.Models.Entities;

namespace DaldaRel.Data.Models.DTO
{
    public class ReportItemHeaderDTO
    {
        public string Name { get; set; } 
        public string Title { get; set; }
        public string Type { get; set; }
        public string Description { get; set; }
        public bool Hidden { get; set; }
        public string Class { get; set; }

        public ReportItemHeaderDTO(ReportItemHeader reportHeader)
        {
            Name = reportHeader.ReportHeader.Name;
            Title = reportHeader.ReportHeader.Title;
            Description = reportHeader.ReportHeader.Description;
            Type = reportHeader.ReportHeader.ReportHeaderType.Name;
            Hidden = reportHeader.ReportHeader.Hidden;
            Class = reportHeader.ReportHeader.Class;
        }
    }
}
