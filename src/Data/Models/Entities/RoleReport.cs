/*
 * Join entity linking one Role to one ReportGroup by their ids.
 */
namespace DaldaRel.Data.Models.Entities
{
    public class RoleReport : BaseModel
    {
        public int ReportGroupId { get; set; }
        public ReportGroup ReportGroup { get; set; }
        public int RoleId { get; set; }
        public Role Role { get; set; }
    }
}
