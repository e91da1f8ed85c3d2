/*
 * Seeds the customer activity report, a function-backed table item that also has a parts object.
 * It supplies both object names and both creation queries from string resources. It then builds
 * the item with three header lists: tops, bottoms and the main columns.
 */
using System.Collections.Generic;
using DaldaRel;
using DaldaRel.Data.Factory;
using DaldaRel.Data.Models.Contexts;
using DaldaRel.Data.Models.Entities;

namespace DaldaRel.Data.ReportItemSeeders
{
    public class CustomerActivitySeeder : FunctionReportItemSeeder
    {
        public CustomerActivitySeeder(
                AdminContext context,
                ReportGroupsSeeder reportGroupsSeeder,
                ItemTypesSeeder itemTypesSeeder,
                ChartStylesSeeder chartStylesSeeder,
                ReportHeadersSeeder reportHeadersSeeder)
            : base(context, reportGroupsSeeder, itemTypesSeeder, chartStylesSeeder, reportHeadersSeeder)
        { }
        public override string GetDbObjectName()
        {
            return Strings.Report_CustomerActivity_DbObjectName;
        }
        /// <summary>
        /// Overrides the base default of null, so this item gets a parts object name. The matching
        /// creation query comes from GetCreatePartsFunctionQuery.
        /// </summary>
        public override string GetPartsDbObjectName()
        {
            return Strings.Report_CustomerActivity_Parts_DbObjectName;
        }
        protected override string GetCreateFunctionQuery()
        {
            return Strings.Report_CustomerActivity_Query;
        }
        protected override string GetCreatePartsFunctionQuery()
        {
            return Strings.Report_CustomerActivity_Parts_Query;
        }
        protected override ReportItem GetReportItem()
        {

            // Customer name, address, phone and mobile headers, passed to the factory as the tops
            // list.
            var tops = new List<ReportHeadersSeeder.Items>() {
                ReportHeadersSeeder.Items.CustomerName,
                ReportHeadersSeeder.Items.CustomerAddress,
                ReportHeadersSeeder.Items.CustomerTel,
                ReportHeadersSeeder.Items.CustomerMobile
            };

            // Six headers passed as the bottoms list: Bed, Bes and Remain, first for the period
            // and then for all time.
            var bottoms = new List<ReportHeadersSeeder.Items>() {
                ReportHeadersSeeder.Items.CustActBedPeriod,
                ReportHeadersSeeder.Items.CustActBesPeriod,
                ReportHeadersSeeder.Items.CustActRemainPeriod,
                ReportHeadersSeeder.Items.CustActBedAll,
                ReportHeadersSeeder.Items.CustActBesAll,
                ReportHeadersSeeder.Items.CustActRemainAll
            };

            // Uses the MakeReportItem overload that takes the tops and bottoms lists before the
            // eleven main column headers. Order 11 and DbObjectType 1 mark this as a
            // function-backed item, the same way CompanyProfitSeeder does.
            return ReportItemFactory.MakeReportItem(
                Strings.Report_CustomerActivity_Title,
                ItemTypesSeeder.Items.Table12,
                ReportGroupsSeeder.Items.CustomerActivity,
                11,//Order
                1,//DbObjectType Function
                tops,
                bottoms,
                new ReportHeadersSeeder.Items[] {
                    ReportHeadersSeeder.Items.Date,
                    ReportHeadersSeeder.Items.CustActDescription,
                    ReportHeadersSeeder.Items.CustActBed,
                    ReportHeadersSeeder.Items.CustActBes,
                    ReportHeadersSeeder.Items.CustActRemain,
                    ReportHeadersSeeder.Items.CustActDocNo,
                    ReportHeadersSeeder.Items.CustActNumber,
                    ReportHeadersSeeder.Items.CustActIs17,
                    ReportHeadersSeeder.Items.CustActIs20,
                    ReportHeadersSeeder.Items.CustActIs21,
                    ReportHeadersSeeder.Items.CustActIs27,
                }
                );
        }
    }
}
