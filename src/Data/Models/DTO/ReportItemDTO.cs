/*
 * Flattens one report item, such as a table or chart, for the client. The item's type supplies the
 * display settings, and the constructor builds the header, data set, action and part lists through
 * their own DTO constructors. Headers and parts keep only active rows in Order sequence. Data sets
 * and actions keep the source order and are not filtered here.
 */
using System.Collections.Generic;
using System.Linq;
using DaldaRel.Data.Models.Entities;

namespace DaldaRel.Data.Models.DTO
{
    public class ReportItemDTO
    {
        public int Id { get; set; }
        public string Type { get; set; }
        public string Title { get; set; }
        public int SpanSize { get; set; }
        public bool HasStaticLabels { get; set; }
        public string ChartType { get; set; }
        public int PresentType { get; set; }
        public ICollection<ReportItemHeaderDTO> Headers { get; set; }
        public ICollection<ReportChartDataSetDTO> DataSets { get; set; }
        public ICollection<ReportActionDTO> Actions { get; set; }
        public ICollection<ReportItemPartDTO> TopParts { get; set; }
        public ICollection<ReportItemPartDTO> BottomParts { get; set; }

        /// <summary>
        /// ReportItemType is dereferenced with no null check, so it must be loaded; each child
        /// collection that is null stays null here instead of becoming empty.
        /// </summary>
        public ReportItemDTO(ReportItem reportItem)
        {
            Id = reportItem.Id;
            Title = reportItem.Title;
            Type = reportItem.ReportItemType.Name;
            HasStaticLabels = reportItem.ReportItemType.HasStaticLabels;
            ChartType = reportItem.ReportItemType.ChartType;
            PresentType = reportItem.ReportItemType.PresentType;
            SpanSize = reportItem.ReportItemType.SpanSize;
            Headers = reportItem.ReportItemHeaders?.Where(a => a.IsActive).OrderBy(a => a.Order).Select(b => new ReportItemHeaderDTO(b))
                .ToList();
            DataSets = reportItem.ReportChartDataSets?.Select(a => new ReportChartDataSetDTO(a)).ToList();
            Actions = reportItem.ReportActions?.Select(a => new ReportActionDTO(a)).ToList();
            // Parts are split by their Type constant, so a part whose Type is neither TypeTop nor
            // TypeBottom shows up in neither list.
            TopParts = reportItem.ReportParts?.Where(a => a.IsActive && a.Type == ReportPart.TypeTop).OrderBy(a => a.Order).Select(a => new ReportItemPartDTO(a))
                .ToList();
            BottomParts = reportItem.ReportParts?.Where(a => a.IsActive && a.Type == ReportPart.TypeBottom).OrderBy(a => a.Order).Select(a => new ReportItemPartDTO(a))
                .ToList();
        }
    }
}
