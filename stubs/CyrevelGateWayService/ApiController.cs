// Stand-in for CyrevelGateWayService.Controllers.Api.ApiController, the base controller of an
// outside gateway library that is not available here: an API controller with attribute routing.
using Microsoft.AspNetCore.Mvc;

namespace CyrevelGateWayService.Controllers.Api
{
    [ApiController]
    public abstract class ApiController : ControllerBase
    {
    }
}
