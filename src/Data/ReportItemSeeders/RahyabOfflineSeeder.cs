/*
 * Defines the RahyabOfflines database view over GuardRecord rows whose ActivationStatus is
 * 'Offline', together with the supervisory report item that presents those rows on a map style.
 */
using DaldaRel.Data.Models.Contexts;
using DaldaRel.Data.Models.Entities;
using DaldaRel.Repository;
using static DaldaRel.Data.ChartStylesSeeder.Items;
using static DaldaRel.Data.ItemTypesSeeder.Items;
using static DaldaRel.Data.ReportGroupsSeeder.Items;
using static DaldaRel.Data.ReportHeadersSeeder.Items;

namespace DaldaRel.Data.ReportItemSeeders
{
    public class RahyabOfflineSeeder : ViewReportItemSeeder
    {
        public RahyabOfflineSeeder(AdminContext context, ReportGroupsSeeder reportGroupsSeeder, ItemTypesSeeder itemTypesSeeder, ChartStylesSeeder chartStylesSeeder, ReportHeadersSeeder reportHeadersSeeder) : base(context, reportGroupsSeeder, itemTypesSeeder, chartStylesSeeder, reportHeadersSeeder) { }

        public override string GetDbObjectName() => "RahyabOfflines";

        /// <summary>
        /// Tracing the CASE: an 'Offline' row whose NextActivationStatus is NULL or different gives
        /// 1, an equal one gives 2, and any other status gives NULL. Keeping 1 or 2 therefore keeps
        /// every 'Offline' row, whatever its next status.
        /// </summary>
        protected override string GetViewQuery() =>
            @"SELECT VisitorId ,VisitorName ,DeviceId ,LastBillTime,
                     Latitude,Longitude
              FROM GuardRecord
              WHERE
                    (case when GuardRecord.ActivationStatus = 'Offline' and
                                (GuardRecord.ActivationStatus <> NextActivationStatus or NextActivationStatus is null) then 1
                          when GuardRecord.ActivationStatus = 'Offline' and
                                (GuardRecord.ActivationStatus = NextActivationStatus) then 2
                          end ) in (1,2)";
        /// <summary>
        /// Map12Path and RahyabOffline come from the statically imported seeder item lists and are
        /// passed unchanged with 2. The trailing names are the headers shown: visitor, device,
        /// coordinates and DateTime.
        /// </summary>
        protected override ReportItem GetReportItem() =>
            ReportItemFactory.MakeSupervisoryReportItem("Offline رهیاب",
                Map12Path,
                RahyabOffline,
                2,
                VisitorName, VisitorId, DeviceId, Latitude, Longitude, DateTime);
    }
}
