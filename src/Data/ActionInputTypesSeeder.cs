/*
 * Seeds the lookup of action input kinds from the Items enum, one row per member name, and lets
 * other seeders fetch a stored kind by member.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DaldaRel.Data.Models.Contexts;
using DaldaRel.Data.Models.Entities;

namespace DaldaRel.Data
{
    /// <summary>
    /// One input type per Items member, named exactly as the member.
    /// </summary>
    public class ActionInputTypesSeeder : BaseSeeder<ActionInputType>
    {
        public enum Items
        {
            Text,
            Number,
            CheckBox
        }

        public ActionInputTypesSeeder(AdminContext context) : base(context)
        {
        }

        public override List<ActionInputType> GetSeeds()
        {
            // Enum.GetNames yields Text, Number, CheckBox in that order. Renaming a member seeds a
            // new row and leaves the old one in place.
            return Enum.GetNames(typeof(Items)).Select(d => new ActionInputType { Name = d }).ToList();
        }

        protected override bool ItemIsEqual(ActionInputType item1, ActionInputType item2)
        {
            return item1.Name == item2.Name;
        }

        public ActionInputType GetItem(Items inputType)
        {
            // Returns the stored row, or null when seeding has not run.
            return GetItem(new ActionInputType { Name = inputType.ToString() });
        }
    }
}
