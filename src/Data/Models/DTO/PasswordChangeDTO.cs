/*
 * Carries a user id together with the old and new password for a change.
 */
namespace DaldaRel.Data.Models.DTO
{
    public class PasswordChangeDTO
    {
        public int Id { get; set; }
        public string OldPassword { get; set; }
        public string NewPassword { get; set; }
    }
}
