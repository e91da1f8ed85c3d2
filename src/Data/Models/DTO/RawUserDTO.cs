/*
 * Flat user record with one role name and a supervisor id; an unset SupervisorId reads as 0.
 */
namespace DaldaRel.Data.Models.DTO
{
    public class RawUserDTO
    {
        public int Id { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public int SupervisorId { get; set; }
		public string Role { get; set; }
    }
}
