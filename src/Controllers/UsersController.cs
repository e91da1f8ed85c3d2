/*
 * Handles user login over HTTP by passing the POST body to the injected IUserService; whether the
 * service answers null decides between a 400 with a message and a 200 carrying the service's
 * response.
 */
using DaldaRel.Data.Models.DTO;
using DaldaRel.Services;
using Microsoft.AspNetCore.Mvc;

namespace DaldaRel.Controllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class UsersController : ControllerBase
    {
        private readonly IUserService _userService;

        public UsersController(IUserService userService)
        {
            _userService = userService;
        }

        /// <summary>
        /// Issues a JWT for a matching user name and password.
        /// </summary>
        [HttpPost("authenticate")]
        public IActionResult Authenticate(AuthenticateRequest model)
        {
            var response = _userService.Authenticate(model);
            // The service signals a failed match by returning null.
            if (response == null)
                return BadRequest(new MessageDTO("Username or password is incorrect"));
            return Ok(response);
        }
    }
}
