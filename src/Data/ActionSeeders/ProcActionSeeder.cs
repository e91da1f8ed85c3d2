/*
 * Shared base for actions backed by a stored procedure. Construction first re-creates the
 * procedure through MakeDbObject, and only then stores the helper seeders. A subclass needs those
 * seeders later, when its MakeAction calls build the ReportAction. Every MakeAction overload
 * funnels into the last one, which resolves inputs through ActionInputsSeeder and the parent item
 * through ReportItemsSeeder.
 */
namespace DaldaRel.Data.ActionSeeders
{
    using DaldaRel.Data.Models.Contexts;
    using DaldaRel.Data.Models.Entities;
    using Microsoft.EntityFrameworkCore;
    using System.Collections.Generic;

    public abstract class ProcActionSeeder : BaseActionSeeder
    {
        /// <summary>
        /// The base class keeps its own copy in a private field that this class cannot read, so a
        /// separate copy is held here.
        /// </summary>
        private ActionInputsSeeder ActionInputsSeeder;
        private ReportItemsSeeder ReportItemsSeeder;
        protected ReportGroupsSeeder ReportGroupsSeeder;


        public ProcActionSeeder(AdminContext context, ReportItemsSeeder reportItemsSeeder, ReportGroupsSeeder reportGroupsSeeder, ActionInputsSeeder actionInputsSeeder) : base(context, actionInputsSeeder)
        {
            this.ActionInputsSeeder = actionInputsSeeder;
            this.ReportItemsSeeder = reportItemsSeeder;
            this.ReportGroupsSeeder = reportGroupsSeeder;
        }

        /// <summary>
        /// Hides BaseActionSeeder.GetDbObjectName. Code in this class and its subclasses gets
        /// ProcTemplateName plus the action enum name.
        /// </summary>
        protected string GetDbObjectName()
        {
            return ProcTemplateName + this.GetActionItem().ToString();
        }

        protected override void MakeDbObject()
        {
            // Called from the base constructor, so the helper seeder fields are still unassigned
            // here. The drop-and-template batch always runs. The subclass declare query runs only
            // when IsEnable is true.
            this.Context.Database.ExecuteSqlRaw($@"{DropProcObjectsQuery}{this.GetDbObjectName()}{DeclareProcTemplateQuery}{this.GetDbObjectName()}");

            if (this.IsEnable())
                this.Context.Database.ExecuteSqlRaw(this.GetDeclareQuery());
        }

        public ReportAction MakeAction(ReportGroupsSeeder.Items group, string title, ReportHeadersSeeder.Items idField, ReportHeadersSeeder.Items activationField, int neededIdFlag = 0, params ActionInputsSeeder.Items[] items)
        {
            // The action enum name becomes the action name, and the header enum names become the
            // field names.
            return this.MakeAction(group, this.GetActionItem().ToString(), title, idField.ToString(), activationField.ToString(), 0, neededIdFlag, items);
        }
        public ReportAction MakeAction(ReportGroupsSeeder.Items group, string title, ReportHeadersSeeder.Items idField, params ActionInputsSeeder.Items[] items)
        {
            // Resolves through the dbObjectType overload, leaving the activation field null and
            // the id flag 0.
            return this.MakeAction(group, this.GetActionItem().ToString(), title, idField.ToString(), activationFieldName: null, 0, items);
        }

        public ReportAction MakeAction(ReportGroupsSeeder.Items group, string title, string idFieldName = null, string activationFieldName = null, params ActionInputsSeeder.Items[] items)
        {
            return this.MakeAction(group, this.GetActionItem().ToString(), title, idFieldName, activationFieldName, 0, items);
        }

        public ReportAction MakeAction(ReportGroupsSeeder.Items group, string name, string title, string idFieldName = null, string activationFieldName = null, int dbObjectType = 0, params ActionInputsSeeder.Items[] inputs)
        {
            return this.MakeAction(group, name, title, idFieldName, activationFieldName, dbObjectType, 0, inputs);
        }

        public ReportAction MakeAction(ReportGroupsSeeder.Items group, string name, string title, string idFieldName = null, string activationFieldName = null, int dbObjectType = 0, int neededIdFlag = 0, params ActionInputsSeeder.Items[] inputs)
        {
            // Each input enum becomes an ActionInput in the order given. With no inputs, the list
            // stays empty.
            var actionInputs = new List<ActionInput>();
            foreach (var input in inputs)
            {
                actionInputs.Add(this.ActionInputsSeeder.GetItem(input));
            }
            // The parent ReportItem is found through a probe item whose Name is the group enum's
            // name. DbObjectName always comes from this seeder, not from the name argument.
            return new ReportAction
            {
                Name = name,
                Title = title,
                NeededIdFlag = neededIdFlag,
                DbObjectName = GetDbObjectName(),
                ActivationFieldName = activationFieldName,
                DbObjectType = dbObjectType,
                IdFieldName = idFieldName,
                ReportItem = this.ReportItemsSeeder.GetItem(new ReportItem { Name = group.ToString() }),
                ActionInputs = actionInputs
            };
        }
    }

}
