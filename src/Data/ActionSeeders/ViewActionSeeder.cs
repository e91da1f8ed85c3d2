/*
 * Builds ReportAction entities for seeder subclasses. Every public MakeViewAction overload turns
 * its enum or string arguments into strings and passes them to the private AddViewAction.
 * AddViewAction resolves the inputs, the report item and an optional sub-report group through the
 * injected seeders. Unless a caller passes a name, an action's Name is GetActionItem().ToString(),
 * and its DbObjectName is always that same text with an underscore in front. MakeDbObject is
 * overridden with an empty body. No method here adds the returned entity to the context or saves
 * it.
 */
using System.Collections.Generic;
using DaldaRel.Data.Models.Contexts;
using DaldaRel.Data.Models.Entities;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;

namespace DaldaRel.Data.ActionSeeders {
    public abstract class ViewActionSeeder : BaseActionSeeder {
        /// <summary>
        /// This is the same instance passed to the base constructor, kept privately so
        /// AddViewAction can turn input enum members into ActionInput entities.
        /// </summary>
        private ActionInputsSeeder ActionInputsSeeder;
        protected ReportItemsSeeder ReportItemsSeeder;
        protected ReportGroupsSeeder ReportGroupsSeeder;

        public ViewActionSeeder(AdminContext context, ReportItemsSeeder reportItemsSeeder,
            ReportGroupsSeeder reportGroupsSeeder, ActionInputsSeeder actionInputsSeeder) : base(context,
            actionInputsSeeder) {
            ReportItemsSeeder = reportItemsSeeder;
            ReportGroupsSeeder = reportGroupsSeeder;
            ActionInputsSeeder = actionInputsSeeder;
        }

        /// <summary>
        /// The underscore prefix is added to GetActionItem()'s text; for example, an item whose
        /// text is Foo yields "_Foo".
        /// </summary>
        protected string GetDbObjectName() {
            return "_" + GetActionItem().ToString();
        }

        /// <summary>
        /// The empty body means this class, and any subclass that does not override it, creates no
        /// database object.
        /// </summary>
        protected override void MakeDbObject() {
        }

        /// <summary>
        /// Inputs are resolved in the order given, so an empty params array yields an empty,
        /// non-null ActionInputs list. ReportItem is found by passing GetItem a probe ReportItem
        /// whose Name is the group enum's text. SubReportGroup stays null when subReport is null;
        /// otherwise it is looked up by that name.
        /// </summary>
        private ReportAction AddViewAction(ReportGroupsSeeder.Items group, string name, string title, string idFieldName = null,
            string activationFieldName = null, string subReport = null,
            params ActionInputsSeeder.Items[] inputs) {
            List<ActionInput> actionInputs = new List<ActionInput>();

            foreach (var input in inputs) {
                actionInputs.Add(ActionInputsSeeder.GetItem(input));
            }

            return new ReportAction {
                Name = name,
                Title = title,
                DbObjectName = GetDbObjectName(),
                ActivationFieldName = activationFieldName,
                DbObjectType = 1,
                IdFieldName = idFieldName,
                ReportItem = ReportItemsSeeder.GetItem(new ReportItem {Name = group.ToString()}),
                SubReportGroup = subReport == null
                    ? null
                    : ReportGroupsSeeder.GetItem(new ReportGroup {Name = subReport}),
                ActionInputs = actionInputs
            };
        }

        /// <summary>
        /// Overloads taking ReportHeadersSeeder.Items pass each member's text as the field name;
        /// for example, a member named X becomes IdFieldName "X".
        /// </summary>
        public ReportAction MakeViewAction(ReportGroupsSeeder.Items group, string title,
            ReportHeadersSeeder.Items idField, ReportHeadersSeeder.Items activationField, string subReport = null,
            params ActionInputsSeeder.Items[] items) {
            return AddViewAction(group, GetActionItem().ToString(), title, idField.ToString(),
                activationField.ToString(), subReport, items);
        }

        /// <summary>
        /// Same as the overload above, but SubReportGroup is always null.
        /// </summary>
        public ReportAction MakeViewAction(ReportGroupsSeeder.Items group, string title,
            ReportHeadersSeeder.Items idField, ReportHeadersSeeder.Items activationField,
            params ActionInputsSeeder.Items[] items) {
            return AddViewAction(group, GetActionItem().ToString(), title, idField.ToString(),
                activationField.ToString(), null, items);
        }

        /// <summary>
        /// With no activation field, ActivationFieldName is stored as null.
        /// </summary>
        public ReportAction MakeViewAction(ReportGroupsSeeder.Items group, string title,
            ReportHeadersSeeder.Items idField, string subReport = null,
            params ActionInputsSeeder.Items[] items) {
            return AddViewAction(group, GetActionItem().ToString(), title, idField.ToString(), null, subReport, items);
        }

        /// <summary>
        /// Only the id field is set; activation field and sub-report are both null.
        /// </summary>
        public ReportAction MakeViewAction(ReportGroupsSeeder.Items group, string title,
            ReportHeadersSeeder.Items idField, params ActionInputsSeeder.Items[] items) {
            return AddViewAction(group, GetActionItem().ToString(), title, idField.ToString(), null, null, items);
        }

        /// <summary>
        /// String field names are stored as given, including null.
        /// </summary>
        public ReportAction MakeViewAction(ReportGroupsSeeder.Items group, string title,
            string idFieldName = null, string activationFieldName = null,
            params ActionInputsSeeder.Items[] items) {
            return AddViewAction(group, GetActionItem().ToString(), title, idFieldName, activationFieldName, null,
                items);
        }

        /// <summary>
        /// This is the only overload with a caller-chosen Name; DbObjectName still comes from
        /// GetActionItem(), not from name.
        /// </summary>
        public ReportAction MakeViewAction(ReportGroupsSeeder.Items group, string name, string title,
            string idFieldName = null, string activationFieldName = null,
            params ActionInputsSeeder.Items[] items) {
            return AddViewAction(group, name, title, idFieldName, activationFieldName, null, items);
        }
    }
}
