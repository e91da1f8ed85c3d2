/*
 * Flattens a report action for the client: its target object, field names, type code, an optional
 * sub-report group id and its input fields. ReportItemDTO builds one of these for each action on
 * an item, and this class in turn builds the input list.
 */
using System.Collections.Generic;
using System.Linq;

namespace DaldaRel.Data.Models.Entities
{
    public class ReportActionDTO
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Title { get; set; }
        public string DbObjectName { get; set; }
        public string ActivationFieldName { get; set; }
        public string IdFieldName { get; set; }
        public int Type { get; set; }
        public int? SubReportGroupId { get; set; }
        public ICollection<ActionInputDTO> ActionInputs { get; set; }

        public ReportActionDTO(ReportAction reportAction)
        {
            Id = reportAction.Id;
            Name = reportAction.Name;
            Title = reportAction.Title;
            DbObjectName = reportAction.DbObjectName;
            ActivationFieldName = reportAction.ActivationFieldName;
            IdFieldName = reportAction.IdFieldName;
            // The client receives the action's DbObjectType under the name Type.
            Type = reportAction.DbObjectType;
            SubReportGroupId = reportAction.SubReportGroupId;
            // Inactive inputs are left out and the rest follow Order; when ActionInputs is null,
            // the list is null rather than empty.
            ActionInputs = reportAction.ActionInputs?.Where(a => a.IsActive).OrderBy(a => a.Order)
                .Select(a => new ActionInputDTO(a)).ToList();
        }
    }
}
