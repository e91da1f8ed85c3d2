namespace DaldaRel.Data.Models.Entities
{
    /// <summary>
    /// Join row that gives one user one role.
    /// </summary>
    public class RoleUser : BaseModel
    {
        public int UserId { get; set; }
        public User User { get; set; }
        public int RoleId { get; set; }
        public Role Role { get; set; }
    }
}
