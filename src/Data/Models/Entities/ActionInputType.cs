/*
 * Lookup row that names one kind of action input.
 */
using System.ComponentModel.DataAnnotations;

namespace DaldaRel.Data.Models.Entities
{
    public class ActionInputType : BaseModel
    {
        [Required]
        [MaxLength(100)]
        public string Name { get; set; }
    }
}
