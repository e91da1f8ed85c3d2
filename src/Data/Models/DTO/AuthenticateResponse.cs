/*
 * Builds the login reply from a user and an issued token, copying identity fields and role names
 * but not the password.
 */
using Microsoft.AspNetCore.Http;
using DaldaRel.Data.Models.Entities;
using System.Collections.Generic;
using System.Linq;

namespace DaldaRel.Data.Models.DTO
{
    public class AuthenticateResponse
    {
        public int Id { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Username { get; set; }
        public string Token { get; set; }
		public ICollection<string> Roles { get; set; }

        public AuthenticateResponse(User user, string token)
        {
            Id = user.Id;
            FirstName = user.FirstName;
            LastName = user.LastName;
            Username = user.Username;
            Token = token;
            // UserRoles and each Role must be loaded, or this line throws; ToList takes a
            // snapshot, so a user with one role named Admin yields [Admin].
            Roles = user.UserRoles.Select(u => u.Role.Name).ToList();
        }
    }
}
