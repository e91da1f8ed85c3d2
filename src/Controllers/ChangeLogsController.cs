/*
 * Serves changelog entries from the admin database context to authorized API callers: the version
 * number of the most recently added entry, only the entries newer than a client's version number,
 * or every entry.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Authorization;
using Microsoft.EntityFrameworkCore;
using System.Linq;

using System.Collections.Generic;
using System.Threading.Tasks;

using DaldaRel.Data.Models.Contexts;
using DaldaRel.Data.Models.Entities;

namespace DaldaRel.Controllers
{
    [ApiController]
    [Route("api/[controller]")]
    public class ChangeLogsController : ControllerBase
    {
        private readonly AdminContext _context;

        public ChangeLogsController(AdminContext context)
        {
            _context = context;
        }

        [Authorize]
        [HttpGet("last")]
        public async Task<ActionResult<int>> GetLastVersion()
        {
            // Picks the entry with the highest Id, not the highest version; First throws if the
            // table is empty.
            var lastChangeLog = _context.ChangeLogs.OrderByDescending(p => p.Id).First();

            return lastChangeLog.GetVersionNumber();
        }

        [Authorize]
        [HttpGet("{clientVersion}")]
        public async Task<ActionResult<IEnumerable<ChangeLog>>> Get(int clientVersion)
        {
            // Encodes each version as one integer, so 1.2.3 becomes 10203; a client sending 10203
            // gets only strictly later entries.
            var neededEntries = _context.ChangeLogs
                .Where(p => p.Major * 10000 + p.Minor * 100 + p.Patch > clientVersion);
            var changeLogs = await neededEntries.ToListAsync();

            return changeLogs;
        }

        [Authorize]
        [HttpGet]
        public async Task<ActionResult<IEnumerable<ChangeLog>>> GetAllChanges()
        {
            var changeLogs = await _context.ChangeLogs
                .ToListAsync();

            return changeLogs;
        }
    }
}
