using System.Collections.Generic;
using DaldaRel.Data.Models.Contexts;
using DaldaRel.Data.Models.Entities;

namespace DaldaRel.Data
{
    /// <summary>
    /// Catalogue of action form inputs. An input belongs to its action (ReportActionId), so none is
    /// stored on its own: GetItem builds a new input that the action seed carries.
    /// </summary>
    public class ActionInputsSeeder : BaseSeeder<ActionInput>
    {
        public enum Items
        {
        }

        private readonly ActionInputTypesSeeder ActionInputTypesSeeder;

        public ActionInputsSeeder(AdminContext context, ActionInputTypesSeeder actionInputTypesSeeder) : base(context)
        {
            ActionInputTypesSeeder = actionInputTypesSeeder;
        }

        public override List<ActionInput> GetSeeds()
        {
            return new List<ActionInput>();
        }

        protected override bool ItemIsEqual(ActionInput item1, ActionInput item2)
        {
            return item1.Name == item2.Name;
        }

        public ActionInput GetItem(Items input)
        {
            return new ActionInput
            {
                Name = input.ToString(),
                Title = input.ToString(),
                InputType = ActionInputTypesSeeder.GetItem(ActionInputTypesSeeder.Items.Text)
            };
        }
    }
}
