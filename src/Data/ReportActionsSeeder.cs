/*
 * Gathers report action seed rows by finding, through reflection, every concrete action seeder
 * class in one namespace, creating each with the shared context and three helper seeders, and
 * joining the rows of those that report themselves enabled. Two actions count as the same when
 * their names match and they point at the same report item, by id or by item name. Matched rows
 * are then refreshed through four copied fields. GetItem looks an action up by an enum member's
 * name.
 */
using DaldaRel.Data.Models.Contexts;
using DaldaRel.Data.Models.Entities;
using System.Collections.Generic;
using System.Linq;
using DaldaRel.Data.ActionSeeders;
using System;
using System.Reflection;

namespace DaldaRel.Data
{
    public class ReportActionsSeeder : BaseSeeder<ReportAction>
    {
        /// <summary>
        /// GetItem uses each member's name as ReportAction.Name, so renaming a member changes which
        /// stored action it finds.
        /// </summary>
        public enum Items
        {
            ShowCustomerActivity, ShowPreInvoiceDetails, AcceptPreInvoice, RejectPreInvoice,
            
            CustAct17Detail,
            CustAct20Detail,
            CustAct21Detail,
            CustAct27Detail,
        }
        /// <summary>
        /// These three seeders are only stored so that they can be passed into every action seeder
        /// that GetSeeds creates.
        /// </summary>
        private ActionInputsSeeder ActionInputsSeeder;
        private ReportItemsSeeder ReportItemsSeeder;
        protected ReportGroupsSeeder ReportGroupsSeeder;
        public ReportActionsSeeder(AdminContext context, ReportItemsSeeder reportItemsSeeder, ReportGroupsSeeder reportGroupsSeeder, ActionInputsSeeder actionInputsSeeder)
            : base(context)
        {
            ActionInputsSeeder = actionInputsSeeder;
            ReportItemsSeeder = reportItemsSeeder;
            ReportGroupsSeeder = reportGroupsSeeder;
        }
        public override List<ReportAction> GetSeeds()
        {
            // Every concrete type in the namespace of ChangeCntrcNo counts as an action seeder;
            // the abstract base classes are skipped. A new non-seeder type placed there would fail the cast below, and a
            // seeder without the four-argument constructor makes CreateInstance throw.
            var seederTypes = Assembly.GetExecutingAssembly().GetTypes()
                .Where(a => a.Namespace == typeof(ChangeCntrcNo).Namespace &&
                a.FullName != null && !a.IsAbstract &&
                a.FullName != typeof(BaseActionSeeder).FullName &&
                a.FullName != typeof(BaseActionSeeder<string>).FullName &&
                a.FullName != typeof(BaseActionSeeder<int>).FullName).ToList();
            List<ReportAction> result = new List<ReportAction>();
            foreach (Type seederType in seederTypes)
            {
                // The argument array must follow the action seeders' constructor order: context,
                // report items, report groups, action inputs.
                BaseActionSeeder seeder = (BaseActionSeeder)Activator.CreateInstance(
                    seederType.UnderlyingSystemType, new object[] { Context, ReportItemsSeeder, ReportGroupsSeeder, ActionInputsSeeder });
                // Rows from all enabled seeders are appended as they come; nothing here removes
                // duplicates between seeders.
                if (seeder != null && seeder.IsEnable()) result.AddRange(seeder.GetSeeds());
            }
            return result;
        }

        protected override bool ItemIsEqual(ReportAction item1, ReportAction item2)
        {
            // Match on the foreign key first, then on the navigation. Example: item1 has
            // ReportItemId 0 (default) and a ReportItem named X with Id 0, and item2 has a
            // ReportItem named X; the id tests fail but the names match, so the result is true. If
            // item1 has neither a non-default key nor a ReportItem, it never matches.
            var reportItemIsEqual =
                (item1.ReportItemId != default && item1.ReportItemId == item2.ReportItemId) ||
                (item1.ReportItem != null &&
                    (item2.ReportItem != null
                        ? (item1.ReportItem.Id == item2.ReportItem.Id ||
                            item1.ReportItem.Id == item2.ReportItemId ||
                            item1.ReportItemId == item2.ReportItem.Id) ||
                            item1.ReportItem.Name == item2.ReportItem.Name
                        : (item1.ReportItem.Id != default && item1.ReportItem.Id == item2.ReportItemId)));

            return item1.Name == item2.Name && reportItemIsEqual;
        }

        /// <summary>
        /// Only these four fields count as changes; Name and the report item are identity, checked
        /// by ItemIsEqual.
        /// </summary>
        protected override bool ItemIsUpdated(ReportAction item1, ReportAction item2)
        {
            return item1.ActivationFieldName != item2.ActivationFieldName || item1.Title != item2.Title ||
                item1.IdFieldName != item2.IdFieldName || item1.DbObjectType != item2.DbObjectType;
        }

        /// <summary>
        /// Copies exactly the fields ItemIsUpdated checks; if a field is added to one method, it
        /// must be added to the other too.
        /// </summary>
        public override ReportAction UpdateItem(ReportAction dbItem, ReportAction changedItem)
        {
            dbItem.ActivationFieldName = changedItem.ActivationFieldName;
            dbItem.Title = changedItem.Title;
            dbItem.IdFieldName = changedItem.IdFieldName;
            dbItem.DbObjectType = changedItem.DbObjectType;
            return dbItem;
        }

        public ReportAction GetItem(Items action)
        {
            // Only Name is set on the probe, so the report-item part of ItemIsEqual cannot match
            // on the probe's side.
            return GetItem(new ReportAction
            {
                Name = action.ToString()
            });
        }
    }

}
