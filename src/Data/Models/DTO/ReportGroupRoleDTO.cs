/*
 * Pairs one report group with the role of one RoleReport link, so that ReportGroupDTO can join
 * child groups to their role links and filter them by role id. The group's collections are
 * assigned by reference, so ReportGroupDTO walks the same ChildGroups, filters and items that
 * belong to the entity.
 */
using System.Collections.Generic;
using DaldaRel.Data.Models.Entities;

namespace DaldaRel.Data.Models.DTO
{
    public class ReportGroupRoleDTO
    {
        public ReportGroupRoleDTO(ReportGroup reportGroup, RoleReport reportRole)
        {
            Id = reportGroup.Id;
            // A group with several role links yields one instance per link, which differ only in
            // RoleId; ReportGroupDTO folds them back into one by Id.
            RoleId = reportRole.RoleId;
            Order = reportGroup.Order;
            Name = reportGroup.Name;
            Title = reportGroup.Title;
            Path = reportGroup.Path;
            Icon = reportGroup.Icon;
            ReportGroupId = reportGroup.ReportGroupId;
            IsActive = reportGroup.IsActive;
            ChildGroups = reportGroup.ChildGroups;
            ReportGroupFilters = reportGroup.ReportGroupFilters;
            ReportItems = reportGroup.ReportItems;
            Hidden = reportGroup.Hidden;
        }
        public int Id { get; set; }
        public int RoleId { get; set; }
        public string Name { get; set; }
        public string Title { get; set; }
        public string Icon { get; set; }
        public string Path { get; set; }
        public int Order { get; set; }
        public bool Hidden { get; set; }
        public ICollection<ReportItem> ReportItems { get; set; }
        /// <summary>
        /// Copied from the group as it is, so a null value stays null.
        /// </summary>
        public int? ReportGroupId { get; set; }
        public ICollection<ReportGroup> ChildGroups { get; set; }
        public ICollection<ReportGroupFilter> ReportGroupFilters { get; set; }
        public ICollection<RoleReport> RoleReports { get; set; }
        public bool IsActive { get; set; } = true;
    }
}
