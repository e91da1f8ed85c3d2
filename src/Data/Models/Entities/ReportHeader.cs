namespace DaldaRel.Data.Models.Entities
{
    /// <summary>
    /// Shared column definition; Name is the column selected from report views and functions.
    /// </summary>
    public class ReportHeader : BaseModel
    {
        public string Name { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string Class { get; set; }
        public bool Hidden { get; set; }
        public int Order { get; set; }
        public int ReportHeaderTypeId { get; set; }
        public ReportHeaderType ReportHeaderType { get; set; }
    }
}
