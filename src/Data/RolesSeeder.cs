/*
 * Seeds the four fixed roles, each named after a Role.Items member, and matches roles by Name
 * alone.
 */
using System;
using System.Collections.Generic;
using DaldaRel.Data.Models.Contexts;
using DaldaRel.Data.Models.Entities;

namespace DaldaRel.Data
{
    public class RolesSeeder : BaseSeeder<Role>
    {
        public RolesSeeder(AdminContext context) : base(context)
        {
        }

        public override List<Role> GetSeeds()
        {
            // Names come from the enum's ToString, so Role.Items.SysAdmin is stored as SysAdmin,
            // and renaming a member changes the stored name.
            List<Role> list = new List<Role>(){
                new Role(){Name = Role.Items.SysAdmin.ToString(), Title = ib.ir.Ga()},
                new Role(){Name = Role.Items.Admin.ToString(), Title = ib.ir.GB()},
                new Role(){Name = Role.Items.Reporter.ToString(), Title = ib.ir.Gb()},
                new Role(){Name = Role.Items.Supervisor.ToString(), Title = ib.ir.GC()},
            };

            return list;
        }
        protected override bool ItemIsEqual(Role item1, Role item2)
        {
            return item1.Name == item2.Name;
        }

        /// <summary>
        /// A probe holding only Name is enough because ItemIsEqual reads nothing else; the lookup
        /// itself is done by the base GetItem.
        /// </summary>
        public Role GetItem(Role.Items role)
        {
            return GetItem(new Role() { Name = role.ToString() });
        }
    }
}
