/*
 * Describes one input field of a report action. The input has a name, a title, an input type and a
 * display order. Only active inputs are passed to the client, where ReportActionDTO sorts them by
 * Order.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace DaldaRel.Data.Models.Entities
{

    public class ActionInput : BaseModel
    {

        [Required]
        [MaxLength(100)]
        public string Name { get; set; }
        [Required]
        [MaxLength(100)]
        public string Title { get; set; }
        [Required]
        [MaxLength(100)]
        public ActionInputType InputType { get; set; }
        public int Order { get; set; }
        [DefaultValue(true)]
        public bool IsActive { get; set; } = true;
        public int ReportActionId { get; set; }
        public ReportAction ReportAction { get; set; }
    }
}
