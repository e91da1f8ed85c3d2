using System.Collections.Generic;

namespace DaldaRel.Data.Models.Entities
{
    /// <summary>
    /// Portal user. SupervisorId is the ERP supervisor key passed to reports and selectors; 0 means
    /// no supervisor restriction.
    /// </summary>
    public class User : BaseModel
    {
        public string Username { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Password { get; set; }
        public int SupervisorId { get; set; }
        public ICollection<RoleUser> UserRoles { get; set; }
    }
}
