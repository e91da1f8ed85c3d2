/*
 * Entity for one release-note entry, with a description, a creation date kept as text, and a
 * three-part version that helpers turn into an integer or a dotted string.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace DaldaRel.Data.Models.Entities
{
    public class ChangeLog : BaseModel
    {
        public ChangeLog(string description, string createDate, int major, int minor, int patch)
        {
            Description = description;
            CreateDate = createDate;
            Major = major;
            Minor = minor;
            Patch = patch;
        }

        public string Description { get; set; }
        public string CreateDate { get; set; }
        public int Major { get; set; }
        public int Minor { get; set; }
        public int Patch { get; set; }

        public int GetVersionNumber() {
            // Packs the version in base 100, so 2.3.15 gives 20315. Sort order holds only while
            // Minor and Patch stay within 0..99, because 1.0.100 and 1.1.0 both give 10100.
            return Major * 10000 + Minor * 100 + Patch;
        }
        public string GetVersionCode() {
            return Major.ToString() + "." + Minor.ToString() + "." + Patch.ToString();
        }
    }
}
