using System.Threading.Tasks;
using DaldaRel.Services;
using Microsoft.AspNetCore.Http;

namespace WebApi.Helpers
{
    /// <summary>
    /// Attaches the user of a validated token to the request, where IUserService.GetByContext
    /// finds it. The token itself is validated by the JWT bearer authentication.
    /// </summary>
    public class JwtMiddleware
    {
        private readonly RequestDelegate _next;

        public JwtMiddleware(RequestDelegate next)
        {
            _next = next;
        }

        public async Task Invoke(HttpContext context, IUserService userService)
        {
            var userId = context.User.FindFirst(UserService.UserIdClaim)?.Value;
            if (int.TryParse(userId, out var id))
                context.Items[UserService.UserItem] = userService.GetById(id);
            await _next(context);
        }
    }
}
