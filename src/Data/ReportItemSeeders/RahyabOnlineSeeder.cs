/*
 * Defines the RahyabOnline database view over GuardRecord rows whose ActivationStatus is 'Online',
 * together with the supervisory report item that shows them with visitor, device and position.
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
    public class RahyabOnlineSeeder : ViewReportItemSeeder
    {
        public RahyabOnlineSeeder(AdminContext context, ReportGroupsSeeder reportGroupsSeeder, ItemTypesSeeder itemTypesSeeder, ChartStylesSeeder chartStylesSeeder, ReportHeadersSeeder reportHeadersSeeder) : base(context, reportGroupsSeeder, itemTypesSeeder, chartStylesSeeder, reportHeadersSeeder) { }

        public override string GetDbObjectName() => "RahyabOnline";

        /// <summary>
        /// The CASE yields 1 for an 'Online' row whose next status is NULL or differs and 2 when it
        /// matches, otherwise NULL. Filtering on 1 or 2 keeps every 'Online' row, for example one
        /// whose next status is 'Offline'.
        /// </summary>
        protected override string GetViewQuery() =>
            @"SELECT VisitorId ,VisitorName ,DeviceId ,LastBillTime,
                     Latitude,Longitude
              FROM GuardRecord
              WHERE
                    (case when GuardRecord.ActivationStatus = 'Online' and
                                (GuardRecord.ActivationStatus <> NextActivationStatus or NextActivationStatus is null) then 1
                          when GuardRecord.ActivationStatus = 'Online' and
                                (GuardRecord.ActivationStatus = NextActivationStatus) then 2
                          end ) in (1,2)";
        /// <summary>
        /// Unlike the offline item, this one passes the Map12 style, the value 1 and a Date header.
        /// The other headers match the view's visitor, device and coordinate columns.
        /// </summary>
        protected override ReportItem GetReportItem() =>
            ReportItemFactory.MakeSupervisoryReportItem("Online رهیاب",
                Map12,
                RahyabOnline,
                1,
                VisitorName, VisitorId, DeviceId, Latitude, Longitude, Date);
    }
}
