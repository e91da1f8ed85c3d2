/*
 * Serves report definitions, report data and filter selector lists over HTTP for the signed-in
 * user. The parameterless GET returns active top-level report groups, with their child groups and
 * items loaded, that are linked to one of the user's roles, together with the newest change-log
 * entry. The POST by id turns each active item of one group into a ReportsRepository, using the
 * posted filters and the user's SupervisorId. The selector endpoints run a stored procedure named
 * by a filter's view name, pass the supervisor id, and collect the rows through the static
 * FetchReportFilterSelector. That method opens the context's own connection if it is closed and
 * closes it again afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Threading.Tasks;
using System.Security.Claims;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Internal;
using DaldaRel.Data.Models.DTO;
using DaldaRel.Data.Models.Entities;
using DaldaRel.Data.Models.Contexts;
using DaldaRel.Repository;
using DaldaRel.Services;
using System.Linq.Expressions;
using Microsoft.AspNetCore.Authorization;

namespace DaldaRel.Controllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class ReportGroupsController : ControllerBase
    {

        #region private fields
        /// <summary>
        /// Shared by every action. FetchReportFilterSelector also uses this context's underlying
        /// connection for raw commands.
        /// </summary>
        private readonly AdminContext _context;
        /// <summary>
        /// Resolves the current user from HttpContext; its UserRoles supply role ids and its
        /// SupervisorId is passed into reports and selectors.
        /// </summary>
        private readonly IUserService _userService;
        #endregion

        #region ctor
        public ReportGroupsController(AdminContext context, IUserService userService)
        {
            _context = context;
            _userService = userService;
        }

        #endregion
        #region page api controllers

        // GET: api/ReportGroups
        [Authorize]
        [HttpGet]
        public async Task<ActionResult<ReportResultDTO>> GetReportGroup()
        {
            // Takes the change-log row with the highest Id, or null when the table is empty.
            var changeLog = _context.ChangeLogs.OrderBy(m => m.Id).LastOrDefault();
            // A deferred LINQ projection, so it is re-enumerated on each Contains call in the
            // in-memory role filter below.
            var roleIds = _userService.GetByContext(HttpContext).UserRoles.Select(m => m.RoleId);
            // Keeps only root groups (ReportGroupId null) that are active, then joins them to
            // RoleReports, which yields one row per group-role link. After AsEnumerable, the role
            // filter and GroupBy run in memory. Keeping the first row per Id removes duplicates:
            // if group 5 is linked to roles 1 and 2 and the user holds both, two joined rows
            // collapse into one ReportGroupDTO.
            var reportGroups = await Task.Run(() => _context.ReportGroups
                .Where(m => m.ReportGroupId == null && m.IsActive)
                .Include(m => m.ReportGroupFilters)
                .ThenInclude(m => m.ReportFilter)
                .ThenInclude(m => m.ReportFilterType)
                .Include(m => m.ReportItems).ThenInclude(m=>m.ReportItemType)
                .Include(m => m.ReportItems)
                .ThenInclude(m => m.ReportItemHeaders).ThenInclude(m => m.ReportHeader)
                .ThenInclude(m => m.ReportHeaderType)
                .Include(m=>m.ReportItems)
                .ThenInclude(m=>m.ReportChartDataSets).ThenInclude(m=>m.ReportChartStyle)
                .Include(m=>m.ReportItems)
                .ThenInclude(m=>m.ReportActions).ThenInclude(m=>m.ActionInputs).ThenInclude(m=>m.InputType)
                .Include(m => m.ReportItems)
                .ThenInclude(m => m.ReportParts)
                .ThenInclude(m => m.ReportHeader)
                .ThenInclude(m => m.ReportHeaderType)
                .Include(m => m.ChildGroups)
                .ThenInclude(m => m.ReportGroupFilters)
                .ThenInclude(m => m.ReportFilter)
                .ThenInclude(m => m.ReportFilterType)
                .Include(m => m.ChildGroups)
                .ThenInclude(m => m.ReportItems).ThenInclude(m=>m.ReportItemType)
                .Include(m => m.ChildGroups)
                .ThenInclude(m => m.ReportItems)
                .ThenInclude(m => m.ReportItemHeaders).ThenInclude(m => m.ReportHeader)
                .ThenInclude(m => m.ReportHeaderType)
                .Include(m=>m.ChildGroups).ThenInclude(m=>m.ReportItems)
                .ThenInclude(m=>m.ReportChartDataSets).ThenInclude(m=>m.ReportChartStyle)
                .Include(m=>m.ChildGroups)
                .ThenInclude(m=>m.ReportItems)
                .ThenInclude(m=>m.ReportActions).ThenInclude(m=>m.ActionInputs).ThenInclude(m=>m.InputType)
                .Include(m => m.ChildGroups)
                .ThenInclude(m => m.ReportItems)
                .ThenInclude(m => m.ReportParts)
                .ThenInclude(m => m.ReportHeader)
                .ThenInclude(m => m.ReportHeaderType)
                .OrderBy(m => m.Id)
                .Join(_context.RoleReports, m => m.Id, m => m.ReportGroupId, (m1, m2) => new ReportGroupRoleDTO(m1, m2))
                .AsEnumerable()
                .Where(m => roleIds.Contains(m.RoleId))
                .GroupBy(m => m.Id)
                .Select(g => g.FirstOrDefault())
                .Select(m => new ReportGroupDTO(m, _context, roleIds))
                .ToList());
            // The change log may be null here, and the group list may be empty.
            var result = new ReportResultDTO(changeLog, reportGroups);
            return result;
        }


        // Post: api/ReportGroups/1
        [Authorize]
        [HttpPost("{id}")]
        public async Task<ActionResult<IEnumerable<ReportsRepository>>> GetReportGroup(int id,
            List<ReportQueryFilter> queryFilters)
        {
            // Checks only that the id exists, not IsActive, so an inactive group still passes and
            // yields its active items.
            if (!ReportGroupExists(id))
            {
                return NotFound();
            }

            // Loads the group's active items in their Order sequence, eagerly including the group
            // filters, item type, parts and headers that ReportsRepository.Make reads.
            var items = _context.ReportItems
                .Include(m => m.ReportGroup)
                .ThenInclude(m => m.ReportGroupFilters)
                .ThenInclude(m => m.ReportFilter)
                .ThenInclude(m => m.ReportFilterType)
                .Include(m => m.ReportItemType)
                .Include(m => m.ReportParts)
                .ThenInclude(m => m.ReportHeader)
                .Include(m => m.ReportItemHeaders)
                .ThenInclude(m => m.ReportHeader)
                .Where(m => m.ReportGroupId == id && m.IsActive)
                .OrderBy(m => m.Order)
                .ToList();
            // The user is resolved again for each item to obtain the SupervisorId passed with the
            // posted filters.
            return items.Select(m =>
                ReportsRepository.Make(m, queryFilters, _context,
                    _userService.GetByContext(HttpContext).SupervisorId)).ToList();
        }

        #endregion

        /// <summary>
        /// selectors for report groups.
        /// </summary>
        [Authorize]
        [HttpGet("FilterSelectors/{selectorName}")]
        public async Task<ActionResult<ReportFilterSelectorDTO>> GetReportFilterSelectors(string selectorName)
        {
            // Only the selector of an active filter, as the menu hands it out, is run.
            if (!_context.ReportFilters.Any(m => m.ViewName != null && m.IsActive && m.ViewName.Replace("dbo.", "") == selectorName))
                return NotFound();
            // The supervisor id becomes the stored procedure's single argument.
            var supervisorId = _userService.GetByContext(HttpContext).SupervisorId;
            return FetchReportFilterSelector(_context, selectorName, supervisorId);
        }

        /// <summary>
        /// Static so that GetAllReportFilterSelectors can call it for each distinct view name. It
        /// returns an empty DTO when the name is empty or fails the pattern check.
        /// </summary>
        public static ReportFilterSelectorDTO FetchReportFilterSelector(AdminContext _context, string selectorName,
            int supervisorId)
        {
            // For example, selector dbo.Regions and supervisor 12 give "EXEC dbo.Regions 12".
            var sqlSp = $"EXEC {selectorName} {supervisorId}";

            ReportFilterSelectorDTO reportFilterSelector = new ReportFilterSelectorDTO();
            // Accepts only word characters, dots and square brackets, so "dbo.[Regions]" passes
            // and a name containing a space or semicolon returns the empty DTO.
            if (string.IsNullOrEmpty(selectorName) || !Regex.IsMatch(selectorName, @"^[\w\.\[\]]+$"))
                return reportFilterSelector;
            // The connection belongs to the context, so it is opened and closed here but never
            // disposed.
            DbConnection conn = _context.Database.GetDbConnection();
            try
            {
                // Opens only when the connection is closed, so a connection that is already open
                // is reused. Open failures are logged to the console and rethrown.
                if (conn.State == System.Data.ConnectionState.Closed)
                    conn.Open();
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                throw;
            }

            using (var cmd = conn.CreateCommand())
            {
                cmd.CommandText = sqlSp;
                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Each row is handed to the DTO while the reader is positioned on it.
                        reportFilterSelector.Add(reader);
                    }
                }
            }

            try
            {
                // Close errors are logged and swallowed, so rows already read are still returned.
                if (conn.State == System.Data.ConnectionState.Open)
                    conn.Close();
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }

            return reportFilterSelector;
        }

        [Authorize]
        [HttpGet("FilterSelectors")]
        public ActionResult<Dictionary<string, ReportFilterSelectorDTO>> GetAllReportFilterSelectors()
        {
            // Keyed by the rewritten view name. When several filters share a name, the first
            // filter in Order supplies the entry.
            Dictionary<string, ReportFilterSelectorDTO> selectorsDic = new Dictionary<string, ReportFilterSelectorDTO>();
            // Only active filters with a view name are taken, sorted by Order, which fixes the
            // order in which selectors are fetched.
            var reportFilters = _context.ReportFilters
                .Where(m => m.ViewName != null && m.IsActive)
                .OrderBy(m => m.Order)
                .ToList();

            var supervisorId = _userService.GetByContext(HttpContext).SupervisorId;

            reportFilters.ForEach(m =>
            {
                // The rewritten name serves both as the dictionary key and as the procedure name
                // passed to FetchReportFilterSelector.
                var viewName = m.ViewName.Replace(ib.ir.GJ(), ib.ir.z());
                // Filters sharing a view name cause only one procedure call.
                if (!selectorsDic.ContainsKey(viewName))
                {
                    var reportFilterSelector = FetchReportFilterSelector(_context, viewName, supervisorId);
                    selectorsDic.Add(viewName, reportFilterSelector);
                }
            });

            return selectorsDic;
        }


        /// <summary>
        /// Matches on Id alone, without regard to IsActive.
        /// </summary>
        private bool ReportGroupExists(int id)
        {
            return _context.ReportGroups.Any(e => e.Id == id);
        }
    }
}
