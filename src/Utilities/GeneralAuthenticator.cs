using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;

namespace DaldaRel.Utilities.Services.AuthenticationOperatorsApi
{
    /// <summary>
    /// Lets a request with a valid bearer token through to the General API; any other gets 401.
    /// </summary>
    public class GeneralAuthenticator : IAuthorizationFilter
    {
        public void OnAuthorization(AuthorizationFilterContext context)
        {
            if (context.HttpContext.User.Identity?.IsAuthenticated != true)
                context.Result = new UnauthorizedResult();
        }
    }
}
