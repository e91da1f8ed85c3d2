/*
 * Base for action seeders that each contribute one ReportAction row. Subclasses name the action,
 * build its database object and describe the row. GetSeeds wraps GetReportItem in a one-element
 * list.
 */
namespace DaldaRel.Data.ActionSeeders
{
    using DaldaRel.Data.Models.Contexts;
    using DaldaRel.Data.Models.Entities;
    using System.Collections.Generic;

    public abstract class BaseActionSeeder : BaseSeeder<ReportAction>
    {
        private ActionInputsSeeder ActionInputsSeeder;

        protected abstract ReportActionsSeeder.Items GetActionItem();
        protected abstract void MakeDbObject();
        protected abstract string GetDeclareQuery();
        protected abstract ReportAction GetReportItem();

        public BaseActionSeeder(AdminContext context, ActionInputsSeeder actionInputsSeeder) : base(context)
        {
            this.ActionInputsSeeder = actionInputsSeeder;
            // Runs inside the base constructor, before any derived constructor body assigns its
            // fields. MakeDbObject overrides can only rely on the context and on values that need
            // no derived fields.
            this.MakeDbObject();
        }

        public virtual bool IsEnable()
        {
            return true;
        }

        protected string GetDbObjectName()
        {
            return sp + this.GetActionItem().ToString();
        }
        public override List<ReportAction> GetSeeds()
        {
            return new List<ReportAction>()
            {
                this.GetReportItem()
            };
        }

        protected override bool ItemIsEqual(ReportAction item1, ReportAction item2)
        {
            // Two actions count as the same seed when their Names match, whatever their other
            // fields hold.
            return item1.Name == item2.Name;
        }
    }

}
