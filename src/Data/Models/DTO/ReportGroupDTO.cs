/*
 * Builds the role-filtered tree of report groups that is sent to the client, starting from a
 * ReportGroupRoleDTO. Each level copies the group's display fields, then pairs each child group
 * with its role links from context.RoleReports, keeps the pairs whose role is in roleIds and
 * recurses into those children with the same context and role list. Filters and items hang off
 * each group in their Order sequence.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DaldaRel.Data.Models.Contexts;

namespace DaldaRel.Data.Models.DTO
{
    public class ReportGroupDTO
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public string Icon { get; set; }
        public string Path { get; set; }
        public bool Hidden { get; set; }

        public ICollection<ReportItemDTO> Items { get; set; }
        /// <summary>
        /// Only child groups linked to one of the caller's roles appear here, at every depth; a
        /// group's Hidden flag is copied but never used to drop it.
        /// </summary>
        public ICollection<ReportGroupDTO> Children { get; set; }
        public ICollection<ReportGroupFilterDTO> Filters { get; set; }

        public ReportGroupDTO(ReportGroupRoleDTO reportGroup, AdminContext context, IEnumerable<int> roleIds)
        {
            // The group passed in must already have passed the role check, because the constructor
            // only checks roles for the children.
            Id = reportGroup.Id;
            Title = reportGroup.Title;
            Path = reportGroup.Path;
            Icon = reportGroup.Icon;
            Hidden = reportGroup.Hidden;
            // A child reached through several matching roles is kept once; a null ChildGroups
            // leaves Children null, not empty.
            Children = reportGroup.ChildGroups?.Join(context.RoleReports, g => g.Id, r => r.ReportGroupId, (g, r) => new ReportGroupRoleDTO(g, r))
                .Where(b => roleIds.Contains(b.RoleId))
                .GroupBy(b => b.Id).Select(g => g.First())
                .OrderBy(a => a.Order).Select(b => new ReportGroupDTO(b, context, roleIds))
                .ToList();
            // Inactive filter links are dropped here, but items are not filtered by any active
            // flag.
            Filters = reportGroup.ReportGroupFilters?.Where(a => a.IsActive).OrderBy(b => b.Order).Select(c => new ReportGroupFilterDTO(c)).ToList();
            Items = reportGroup.ReportItems?.OrderBy(a => a.Order).Select(b => new ReportItemDTO(b)).ToList();
        }
    }
}
