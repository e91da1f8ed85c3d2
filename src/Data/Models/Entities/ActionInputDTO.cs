/*
 * Flattens an action input for the client, with its type reduced to the type's name.
 */
namespace DaldaRel.Data.Models.Entities
{
    public class ActionInputDTO
    {
        public string Name { get; set; }
        public string Title { get; set; }
        public string InputType { get; set; }

        public ActionInputDTO(ActionInput actionInput)
        {
            Name = actionInput.Name;
            Title = actionInput.Title;
            // InputType must be loaded, because it is dereferenced with no null check.
            InputType = actionInput.InputType.Name;
        }
    }
}
