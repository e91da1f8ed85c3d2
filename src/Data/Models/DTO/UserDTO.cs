/*
 * Carries user data in both directions: the empty constructor lets a request body bind to it, and
 * the other constructor builds a reply from a User entity.
 */
using DaldaRel.Data.Models.Entities;
using System.Collections.Generic;
using System.Linq;

namespace DaldaRel.Data.Models.DTO
{
    public class UserDTO
    {
        public int Id { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public int SupervisorId { get; set; }
        public ICollection<string> Roles { get; set; }

        /// <summary>
        /// For the JSON binder, which fills the properties of a request body.
        /// </summary>
        public UserDTO()
        {
        }

        /// <summary>
        /// Sets only Id, the two names and Roles, so Username, Password and SupervisorId keep their
        /// defaults (null, null and 0).
        /// </summary>
        public UserDTO(User user, string token)
        {
            Id = user.Id;
            FirstName = user.FirstName;
            LastName = user.LastName;
            // UserRoles and the Role on each of them must be loaded; the result has one role name
            // for each UserRole link.
            Roles = user.UserRoles.Select(a => a.Role.Name).ToList();
        }
    }
}
