/*
 * Seeds the version history table, adding an entry only when no stored entry has the same
 * GetVersionNumber.
 */
using System.Collections.Generic;
using DaldaRel.Data.Models.Contexts;
using DaldaRel.Data.Models.Entities;

namespace DaldaRel.Data
{
    /// <summary>
    /// Version history sent to clients; entries match by version number.
    /// </summary>
    public class ChangeLogsSeeder : BaseSeeder<ChangeLog>
    {
        public ChangeLogsSeeder(AdminContext context) : base(context)
        {
        }

        public override List<ChangeLog> GetSeeds()
        {
            return new List<ChangeLog>()
            {
                new ChangeLog("Reporting dashboard", "2021-03-30", 1, 0, 0),
            };
        }

        protected override bool ItemIsEqual(ChangeLog item1, ChangeLog item2)
        {
            // Only the version is compared, and ItemIsUpdated keeps its false default, so changing
            // other seed values leaves a stored entry as it is.
            return item1.GetVersionNumber() == item2.GetVersionNumber();
        }
    }
}
