/*
 * Entity for a report group: its title, icon, path, order and visibility, plus its report items,
 * child groups, attached filters and the roles linked to it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace DaldaRel.Data.Models.Entities
{
    public class ReportGroup : BaseModel
    {
        public String Name { get; set; }
        public String Title { get; set; }
        public String Icon { get; set; }
        public String Path { get; set; }
        public int Order { get; set; }
        public Boolean Hidden { get; set; }
        [DefaultValue(true)]
        public Boolean IsActive { get; set; } = true;

        public ICollection<ReportItem> ReportItems { get; set; }

        /// <summary>
        /// Nullable parent group id, so a group with no parent holds null.
        /// </summary>
        public int? ReportGroupId { get; set; }
        public ICollection<ReportGroup> ChildGroups { get; set; }

        public ICollection<ReportGroupFilter> ReportGroupFilters { get; set; }
        public ICollection<RoleReport> RoleReports { get; set; }
    }
}
