/*
 * Wraps the list of visible report groups together with a version number taken from the latest
 * change log.
 */
using System.Collections.Generic;
using DaldaRel.Data.Models.Entities;

namespace DaldaRel.Data.Models.DTO
{
    public class ReportResultDTO
    {
        public ReportResultDTO(ChangeLog lastChange, ICollection<ReportGroupDTO> items)
        {
            // With no change log, CurrentVersion stays at 0, the default for int.
            if (lastChange != null)
                this.CurrentVersion = lastChange.GetVersionNumber();
            this.Items = items;
        }
        public int CurrentVersion { get; set; }
        public ICollection<ReportGroupDTO> Items { get; set; }
    }
}
