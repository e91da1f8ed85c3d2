namespace DaldaRel.Data.Models.Entities
{
    /// <summary>
    /// Lookup of filter kinds; Name is a FilterTypesSeeder.Items member name.
    /// </summary>
    public class ReportFilterType : BaseModel
    {
        public string Name { get; set; }
    }
}
