/*
 * Entity for a role, linked to users through RoleUser rows and to report groups through RoleReport
 * rows, with an enum naming four roles.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace DaldaRel.Data.Models.Entities
{
    public class Role : BaseModel
    {

        /// <summary>
        /// The declared values run from 0 to 3 in this order.
        /// </summary>
        public enum Items
        {
            SysAdmin,
            Admin,
            Reporter,
            Supervisor
        }

        public String Name { get; set; }
        public String Title { get; set; }

        public ICollection<RoleUser> UserRoles { get; set; }
        public ICollection<RoleReport> RoleReports { get; set; }
    }
}
