/*
 * Exposes one authenticated POST endpoint that runs a stored report action against a record id
 * with caller-supplied inputs. It confirms the action id exists, loads the action with its inputs
 * and their input types, and turns away actions that are not proc reports. It then passes the
 * action, id, inputs, current user and context to ActionsRepository.Execute and wraps the returned
 * value in a MessageDTO.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DaldaRel.Data.Models.Contexts;
using DaldaRel.Data.Models.DTO;
using DaldaRel.Data.Models.Entities;
using DaldaRel.Repository;
using DaldaRel.Services;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;

namespace DaldaRel.Controllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class ActionsController : ControllerBase
    {
        private readonly AdminContext _context;
        private readonly IUserService _userService;

        public ActionsController(AdminContext context, IUserService userService)
        {
            _context = context;
            _userService = userService;
        }

        [Authorize]
        [HttpPost("{actionId}/exec/{id}")]
        public async Task<ActionResult<MessageDTO>> ExecuteAction(int actionId, int id,
            List<ActionInputPair> inputs)
        {
            // Checking existence first makes an unknown actionId answer 404 instead of letting
            // First() below throw on an empty result.
            if (!ActionExists(actionId))
            {
                return NotFound();
            }

            // Include and ThenInclude eagerly load ActionInputs and each input's InputType so
            // Execute can read them; the Id filter matches at most one row, so OrderBy does not
            // change which action is picked.
            ReportAction action = _context.ReportActions.Include(ra => ra.ActionInputs)
                .ThenInclude(ai => ai.InputType).Where(a => a.Id == actionId)
                .OrderBy(a => a.Order).First();
            // Only actions whose IsProcReport() is true run here; any other action answers 404 as
            // if it did not exist.
            if (!action.IsProcReport())
            {
                return NotFound();
            }
            
            // The acting user is resolved from the request's HttpContext through GetByContext
            // before execution.
            return new MessageDTO(ActionsRepository.Execute(action, id, inputs, _userService.GetByContext(HttpContext), _context));
        }

        private bool ActionExists(int id)
        {
            return _context.ReportActions.Any(e => e.Id == id);
        }
    }
}
