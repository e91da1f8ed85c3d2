/*
 * Carries login credentials, and model validation rejects a request when either field is null or
 * empty.
 */
using System.ComponentModel.DataAnnotations;

namespace DaldaRel.Data.Models.DTO
{
    public class AuthenticateRequest
    {
        [Required]
        public string Username { get; set; }

        [Required]
        public string Password { get; set; }
    }
}
