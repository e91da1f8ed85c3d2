/*
 * Entity for an action on a report item: the database object it calls, which ids it needs, its
 * inputs, and an optional report group to open as a sub-report.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;

namespace DaldaRel.Data.Models.Entities
{
    public class ReportAction : BaseModel
    {
        [Required, MaxLength(100)]
        public String Name { get; set; }
        [Required, MaxLength(100)]
        public String Title { get; set; }
        [Required, MaxLength(100)]
        public String DbObjectName { get; set; }
        public String ActivationFieldName { get; set; }
        public String IdFieldName { get; set; }
        public int DbObjectType { get; set; }
        /// <summary>
        /// Bit set built from the three static flags. For example, 3 asks for the portal and
        /// supervisor ids, and 7 asks for all three.
        /// </summary>
        public int NeededIdFlag { get; set; }
        public static int NeedPortalIdFlag = 1;
        public static int NeedSupervisorIdFlag = 2;
        public static int NeedUserIdFlag = 4;
        public int Order { get; set; }
        [DefaultValue(true)]
        public Boolean IsActive { get; set; } = true;

        public int ReportItemId { get; set; }
        public ReportItem ReportItem { get; set; }

        /// <summary>
        /// Nullable, so an action does not have to open a sub-report group.
        /// </summary>
        public int? SubReportGroupId { get; set; }
        public ReportGroup SubReportGroup { get; set; }

        public ICollection<ActionInput> ActionInputs { get; set; }
         /// <summary>
         /// True only when DbObjectType is 0.
         /// </summary>
         public bool IsProcReport()
        {
            return DbObjectType == 0;
        }

    }
}
