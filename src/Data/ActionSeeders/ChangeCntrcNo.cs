namespace DaldaRel.Data.ActionSeeders
{
    using System;
    using DaldaRel.Data.Models.Contexts;
    using DaldaRel.Data.Models.Entities;

    /// <summary>
    /// Change of contract number. It has no action item yet, so it stays disabled; ReportActionsSeeder
    /// finds the action seeders by this class's namespace.
    /// </summary>
    public class ChangeCntrcNo : ViewActionSeeder
    {
        public ChangeCntrcNo(AdminContext context, ReportItemsSeeder reportItemsSeeder, ReportGroupsSeeder reportGroupsSeeder, ActionInputsSeeder actionInputsSeeder) : base(context, reportItemsSeeder, reportGroupsSeeder, actionInputsSeeder)
        {
        }

        public override bool IsEnable()
        {
            return false;
        }

        protected override ReportActionsSeeder.Items GetActionItem()
        {
            throw new NotSupportedException(nameof(ChangeCntrcNo) + " has no action item.");
        }

        protected override string GetDeclareQuery()
        {
            return ViewProcDeclare;
        }

        protected override ReportAction GetReportItem()
        {
            return null;
        }
    }
}
