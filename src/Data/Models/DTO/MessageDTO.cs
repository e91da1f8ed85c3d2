/*
 * Wraps a single text message so it can be returned as an object.
 */
namespace DaldaRel.Data.Models.DTO
{
    public class MessageDTO
    {
        public MessageDTO(string message)
        {
            Message = message;
        }

        public string Message { get; set; }
    }
}
