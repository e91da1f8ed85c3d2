/*
 * Supplies the integer Id that entities such as ActionInput inherit.
 */
namespace DaldaRel.Data.Models.Entities
{
    public class BaseModel
    {
        public int Id { get; set; }
    }
}
