/*
 * Serves user administration and database migration commands under api/Admin. Each action first
 * asks IUserService whether the current HttpContext carries the SysAdmin role and answers 401 when
 * it does not. User changes go straight through AdminContext, with passwords hashed by
 * UserService.HashPassword. Each response that carries a User entity or user DTO has its Password
 * set to an empty string first. Migration endpoints delegate to static ReportingDbInitializer
 * methods, chosen by a command string.
 */
using System.Collections.Generic;
using System.Linq;
using DaldaRel.Controllers;
using DaldaRel.Data.Models.Contexts;
using DaldaRel.Data.Models.DTO;
using DaldaRel.Data.Models.Entities;
using DaldaRel.Repository;
using DaldaRel.Services;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;

namespace DaldaRel.Data.Controllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class AdminController : ControllerBase
    {
        private readonly AdminContext _context;
        private readonly IUserService _userService;

        public AdminController(AdminContext context, IUserService userService)
        {
            _context = context;
            _userService = userService;
        }

        [Authorize]
        [HttpPost("users/resetPassword")]
        public IActionResult ResetUserPassword(UserDTO model)
        {
            if (!_userService.UserHasRole(HttpContext, Role.Items.SysAdmin))
            {
                return Unauthorized();
            }


            // Only model.Id and model.Password are read from the DTO; the other fields are ignored
            // here.
            User user = _userService.GetById(model.Id);
            if (user == null)
            {
                return NotFound();
            }

            // Only the hash is stored, so the plaintext from the request never reaches the
            // database.
            user.Password = UserService.HashPassword(model.Password);
            _context.Update(user);
            _context.SaveChanges();
            // The password is blanked after SaveChanges, so the saved hash stays in the database
            // while the response shows an empty password.
            user.Password = "";
            return Ok(user);
        }

        [HttpDelete("users/{id}")]
        public IActionResult RemoveUser(int id)
        {
            if (!_userService.UserHasRole(HttpContext, Role.Items.SysAdmin))
            {
                return Unauthorized();
            }
            User user = _userService.GetById(id);
            if (user == null)
            {
                return NotFound();
            }
            
            // Remove only marks the entity for deletion; SaveChanges carries out the delete, and
            // the removed entity is echoed back.
            _context.Users.Remove(user);
            _context.SaveChanges();
            user.Password = "";
            return Ok(user);
        }

        [HttpPost("users")]
        public IActionResult CreateUser(RawUserDTO model)
        {
            if (!_userService.UserHasRole(HttpContext, Role.Items.SysAdmin))
            {
                return Unauthorized();
            }
            
            // A new user starts with exactly one RoleUser, built from model.Role.
            User newUser = new User()
            {
                Password = UserService.HashPassword(model.Password),
                Username = model.Username,
                FirstName = model.FirstName,
                LastName = model.LastName,
                SupervisorId = model.SupervisorId,
                UserRoles = new List<RoleUser>()
                {
                    new RoleUser()
                    {
                        // First throws when no role has the name model.Role, so an unknown role
                        // fails the request before Add and SaveChanges run.
                        Role = _context.Roles.First(r => r.Name == model.Role)
                    }
                }
            };
            _context.Add(newUser);
            _context.SaveChanges();
            newUser.Password = "";
            return Ok(newUser);
        }

        [HttpPut("users")]
        public IActionResult Edit(RawUserDTO model)
        {
            if (!_userService.UserHasRole(HttpContext, Role.Items.SysAdmin))
            {
                return Unauthorized();
            }
            var user = _userService.GetById(model.Id);
            if (user == null)
            {
                return NotFound();
            }
            user.Username = model.Username;
            user.FirstName = model.FirstName;
            user.LastName = model.LastName;
            user.SupervisorId = model.SupervisorId;
            // The role is looked up before old roles are deleted, so an unknown role name throws
            // while the user's existing roles are still intact.
            var role = _context.Roles.First(r => r.Name == model.Role);

            // All existing RoleUser rows for the user are deleted and saved first, so afterwards
            // the user holds only the single role added below.
            _context.UserRoles.RemoveRange(_context.UserRoles.Where(ru => ru.UserId == user.Id));
            _context.SaveChanges();
            user.UserRoles.Add(new RoleUser()
            {
                Role = role
            });

            _context.Update(user);
            _context.SaveChanges();
            user.Password = "";
            return Ok(user);
        }

        [Authorize]
        [HttpGet("users")]
        public IActionResult GetAllUsers()
        {
            if (!_userService.UserHasRole(HttpContext, Role.Items.SysAdmin))
            {
                return Unauthorized();
            }
            

            // Role is the first RoleUser's role name, or an empty string when UserRoles is null;
            // otherwise First() needs at least one entry.
            var users = _userService.GetAll().Select(b => new RawUserDTO()
            {
                Id = b.Id,
                FirstName = b.FirstName,
                LastName = b.LastName,
                Username = b.Username,
                Password = "",
                SupervisorId = b.SupervisorId,
                Role = b.UserRoles != null ? b.UserRoles.First().Role.Name : ""
            });

            // Select is deferred, so the projection runs when the result is serialized, not at
            // this line.
            return Ok(users);
        }

        [HttpGet("Migration")]
        public ActionResult Migrate()
        {
            if (!_userService.UserHasRole(HttpContext, Role.Items.SysAdmin))
            {
                return Unauthorized();
            }
            
            // Runs ReportingDbInitializer.Migrate on the current context and returns 200 with no
            // body.
            ReportingDbInitializer.Migrate(_context);
            return Ok();
        }

        [Authorize]
        [HttpGet("Migration/{command}")]
        public ActionResult MigrationCommand(string command)
        {
            if (!_userService.UserHasRole(HttpContext, Role.Items.SysAdmin))
            {
                return Unauthorized();
            }
            
            // Matching is exact and case-sensitive; for example, "clearall" matches no case and
            // falls through to 404.
            switch (command)
            {
                case "ClearAll":
                    ReportingDbInitializer.ClearAll(_context);
                    return Ok();
                case "ClearUsers":
                    ReportingDbInitializer.ClearUsers(_context);
                    return Ok();
                case "ClearRoles":
                    ReportingDbInitializer.ClearRoles(_context);
                    return Ok();
                case "ClearReports":
                    ReportingDbInitializer.ClearReports(_context);
                    return Ok();
                case "CreateRequirements":
                    ReportingDbInitializer.CreateRequirements(_context);
                    return Ok();
                case "DropRequirements":
                    ReportingDbInitializer.DropRequirements(_context);
                    return Ok();
                case "Initialize":
                    ReportingDbInitializer.Initialize(_context);
                    return Ok();
                case "ResetAll":
                    ReportingDbInitializer.ResetAll(_context);
                    return Ok();
                case "ResetReports":
                    ReportingDbInitializer.ResetReports(_context);
                    return Ok();
            }

            // Reached only by an authorized caller with an unrecognized command.
            return NotFound();
        }
    }
}
