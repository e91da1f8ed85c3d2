namespace DaldaRel.Data.Models.Entities
{
    /// <summary>
    /// Lookup of column kinds; Name is a HeaderTypesSeeder.Items member name.
    /// </summary>
    public class ReportHeaderType : BaseModel
    {
        public string Name { get; set; }
    }
}
