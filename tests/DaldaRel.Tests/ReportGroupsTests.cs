/*
 * Exercises the report endpoints under api/ReportGroups against a small ERP schema that
 * ReportsFixture builds once for the class. The tests cover the menu each role sees, view items
 * filtered by each operator, rows limited by supervisor, a table-valued function fed the filters,
 * chart and part items, refused filter keys and filter selectors. ReportsFixture creates users and
 * SQL objects, then the report metadata, then links groups to roles and publishes the ids the
 * tests post to. Expected rows below are traced from the four Sale rows.
 */
using System.Net;
using System.Net.Http.Json;
using DaldaRel.Data.Models.DTO;
using DaldaRel.Data.Models.Entities;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json.Linq;
using Xunit;

namespace DaldaRel.Tests
{
    /// <summary>
    /// A small ERP (a sales table, a view, an inline function and a selector procedure) and the
    /// report rows that point at it, put in the stand-in's database once for the class.
    /// </summary>
    public class ReportsFixture : ApiFixture
    {
        /// <summary>
        /// Set at the end of the constructor, after SaveChanges has assigned the ids.
        /// </summary>
        public int SalesGroupId, FunctionGroupId, ChartGroupId, TotalsGroupId, AdminGroupId;

        public ReportsFixture()
        {
            AddUser("reporter", "pass", Role.Items.Reporter);
            // supervisorId 5 ties this user to Sale rows 1, 3 and 4 for supervisory items and for
            // the visitor selector.
            AddUser("supervised", "pass", Role.Items.Reporter, supervisorId: 5);
            AddUser("admin", "pass", Role.Items.Admin);
            // Starts as a plain Reporter; a Supervisor role is added to it below.
            var both = AddUser("both", "pass", Role.Items.Reporter);
            using var context = NewContext();
            // Sale has four rows: visitors 1, 1, 2, 3 with amounts 100, 200, 300, 400, supervisor
            // 6 only on row 2, and row 4 alone dated in the earlier year. The views rename columns
            // to the filter and header names (TotalPrice, DateFrom) and to the chart shape (SetId,
            // Label, Value). SalesOf treats a NULL visitor list as all visitors, and
            // Udf_Filter_Visitor returns every visitor for supervisor 0.
            foreach (var sql in new[]
            {
                "CREATE TABLE Sale (Id INT, CustomerName NVARCHAR(50), Date NVARCHAR(10), Amount INT, VisitorId INT, SupervisorId INT)",
                @"INSERT INTO Sale VALUES (1, N'Ali', '1399/01/10', 100, 1, 5), (2, N'Alireza', '1399/02/10', 200, 1, 6),
                    (3, N'Babak', '1399/03/10', 300, 2, 5), (4, N'Ali', '1398/12/10', 400, 3, 5)",
                "CREATE VIEW SaleView AS SELECT CustomerName, Amount AS TotalPrice, VisitorId, Date AS DateFrom, SupervisorId FROM Sale",
                "CREATE VIEW SaleChart AS SELECT VisitorId AS SetId, CustomerName AS Label, Amount AS Value FROM Sale WHERE VisitorId < 3",
                "CREATE VIEW SaleShares AS SELECT VisitorId AS SetId, CASE WHEN Id = 2 THEN NULL ELSE Amount / 8.0 END AS Value FROM Sale",
                "CREATE VIEW SaleTotals AS SELECT SUM(Amount) AS TotalPrice, COUNT(*) AS ItemsNumber FROM Sale",
                @"CREATE FUNCTION SalesOf(@VisitorIds NVARCHAR(MAX), @From NVARCHAR(10), @To NVARCHAR(10)) RETURNS TABLE AS RETURN
                    (SELECT CustomerName, TotalPrice FROM SaleView
                     WHERE (@VisitorIds IS NULL OR VisitorId IN (SELECT value FROM STRING_SPLIT(@VisitorIds, ','))) AND DateFrom BETWEEN @From AND @To)",
                @"CREATE PROCEDURE Udf_Filter_Visitor @SupervisorId INT AS
                    SELECT DISTINCT VisitorId AS ID, N'Visitor ' + CONVERT(NVARCHAR(10), VisitorId) AS Name, N'1' AS Line, 0 AS FK
                    FROM Sale WHERE @SupervisorId = 0 OR SupervisorId = @SupervisorId",
            })
                context.Database.ExecuteSqlRaw(sql);

            // These roles exist because AddUser created them above.
            var reporter = context.Roles.Single(r => r.Name == "Reporter");
            var admin = context.Roles.Single(r => r.Name == "Admin");
            var text = new ReportHeaderType { Name = "Text" };
            // Each call makes a new header row, so CustomerName, used by two items, gives two
            // rows.
            ReportHeader Header(string name) => new ReportHeader { Name = name, Title = name + " title", ReportHeaderType = text };
            var table = new ReportItemType { Name = "Table", SpanSize = 12 };
            var selectType = new ReportFilterType { Name = "PagedMultiSelect" };
            ReportFilter Filter(string name, ReportQueryFilter.QueryOperator op, string viewName = null) =>
                new ReportFilter { Name = name, Title = name, Operator = op, ViewName = viewName, ReportFilterType = selectType };
            // The one filter whose selector procedure exists; the menu test expects it named
            // without the dbo. prefix.
            var visitors = Filter("VisitorId", ReportQueryFilter.QueryOperator.IN, "dbo.Udf_Filter_Visitor");
            var dates = Filter("DateFrom", ReportQueryFilter.QueryOperator.BTW);
            var customer = Filter("CustomerName", ReportQueryFilter.QueryOperator.LIKE);
            var price = Filter("TotalPrice", ReportQueryFilter.QueryOperator.EQ);
            // Switched off both on the filter and on its group link below, so the menu lists four
            // filters and its missing selector is never run.
            var inactive = Filter("Inactive", ReportQueryFilter.QueryOperator.EQ, "Udf_Filter_Missing");
            inactive.IsActive = false;

            var parent = new ReportGroup { Name = "Sales", Title = "Sales", Order = 1 };
            var sales = new ReportGroup
            {
                Name = "SaleList", Title = "Sale list", Order = 1, ChildGroups = new List<ReportGroup>(),
                ReportGroupFilters = new List<ReportGroupFilter>
                {
                    new ReportGroupFilter { ReportFilter = visitors, Order = 1 }, new ReportGroupFilter { ReportFilter = dates, Order = 2 },
                    new ReportGroupFilter { ReportFilter = customer, Order = 3 }, new ReportGroupFilter { ReportFilter = price, Order = 4 },
                    new ReportGroupFilter { ReportFilter = inactive, Order = 5, IsActive = false },
                },
                ReportItems = new List<ReportItem>
                {
                    new ReportItem
                    {
                        // HasSupervisory makes the rows depend on the caller's supervisor id, as
                        // SupervisorSeesOnlyItsRows asserts.
                        Name = "SaleView", Title = "Sales", DbObjectName = "SaleView", HasSupervisory = true, ReportItemType = table,
                        ReportItemHeaders = new List<ReportItemHeader>
                        {
                            new ReportItemHeader { ReportHeader = Header("CustomerName"), Order = 1 },
                            new ReportItemHeader { ReportHeader = Header("TotalPrice"), Order = 2 },
                        },
                        ReportActions = new List<ReportAction> { new ReportAction { Name = "Approve", Title = "Approve", DbObjectName = "usp_Approve", ActionInputs = new List<ActionInput>() } }
                    }
                }
            };
            var function = new ReportGroup
            {
                Name = "SalesOf", Title = "Sales of visitors", Order = 2,
                ReportGroupFilters = new List<ReportGroupFilter> { new ReportGroupFilter { ReportFilter = visitors, Order = 1 }, new ReportGroupFilter { ReportFilter = dates, Order = 2 } },
                ReportItems = new List<ReportItem>
                {
                    new ReportItem
                    {
                        // DbObjectType 1 makes this item a function call whose arguments come from
                        // the group's filters.
                        Name = "SalesOf", Title = "Sales of visitors", DbObjectName = "SalesOf", DbObjectType = 1, ReportItemType = table,
                        ReportItemHeaders = new List<ReportItemHeader> { new ReportItemHeader { ReportHeader = Header("CustomerName"), Order = 1 } }
                    }
                }
            };
            var chart = new ReportGroup
            {
                Name = "SaleChart", Title = "Sale chart", Order = 3,
                ReportItems = new List<ReportItem>
                {
                    new ReportItem
                    {
                        // The tests read SaleChart as the group's first item and SaleShares, with
                        // Order 1, as the second; the pie chart has static labels, so its view has
                        // no Label column.
                        Name = "SaleChart", Title = "Sale chart", DbObjectName = "SaleChart", ReportItemType = new ReportItemType { Name = "Chart", SpanSize = 6, ChartType = "bar" },
                        ReportChartDataSets = new List<ReportChartDataSet> { new ReportChartDataSet { Label = "Sales", ReportChartStyle = new ReportChartStyle { Name = "Default" } } }
                    },
                    new ReportItem
                    {
                        Name = "SaleShares", Title = "Sale shares", DbObjectName = "SaleShares", Order = 1,
                        ReportItemType = new ReportItemType { Name = "Chart", SpanSize = 6, ChartType = "pie", HasStaticLabels = true }
                    }
                }
            };
            var totals = new ReportGroup
            {
                Name = "SaleTotals", Title = "Totals", Order = 4,
                ReportItems = new List<ReportItem>
                {
                    new ReportItem
                    {
                        // The values come from PartsDbObjectName: TotalPrice (1000) fills topData
                        // and ItemsNumber (4) fills bottomData.
                        Name = "SaleTotals", Title = "Totals", DbObjectName = "", PartsDbObjectName = "SaleTotals", ReportItemType = table,
                        ReportParts = new List<ReportPart>
                        {
                            new ReportPart { ReportHeader = Header("TotalPrice"), Type = ReportPart.TypeTop, Order = 1 },
                            new ReportPart { ReportHeader = Header("ItemsNumber"), Type = ReportPart.TypeBottom, Order = 2 },
                        }
                    }
                }
            };
            // Under the parent but linked only to Admin, so only the admin user sees it.
            var adminOnly = new ReportGroup { Name = "AdminOnly", Title = "Admin only", Order = 2 };
            // Linked to Reporter below but inactive, so Reporter's menu still has a single item.
            var hidden = new ReportGroup { Name = "Off", Title = "Off", Order = 3, IsActive = false };
            parent.ChildGroups = new List<ReportGroup> { sales, function, chart, totals, adminOnly };
            // Children are saved through parent.ChildGroups; this first SaveChanges gives the
            // groups the ids the RoleReport rows below need.
            context.ReportGroups.AddRange(parent, hidden);
            context.SaveChanges();
            // adminOnly is left out, so Reporter sees four children.
            foreach (var group in new[] { parent, sales, function, chart, totals, hidden })
                context.RoleReports.Add(new RoleReport { ReportGroupId = group.Id, RoleId = reporter.Id });
            // Admin reaches the parent, but of its children only adminOnly.
            context.RoleReports.Add(new RoleReport { ReportGroupId = parent.Id, RoleId = admin.Id });
            context.RoleReports.Add(new RoleReport { ReportGroupId = adminOnly.Id, RoleId = admin.Id });
            // "both" reaches the sale list through two roles.
            var supervisor = new Role { Name = "Supervisor", Title = "Supervisor" };
            // The new role is saved through the navigation, so it needs no id before SaveChanges.
            context.UserRoles.Add(new RoleUser { UserId = both.Id, Role = supervisor });
            foreach (var group in new[] { parent, sales })
                context.RoleReports.Add(new RoleReport { ReportGroupId = group.Id, Role = supervisor });
            // (1, 1, 0) gives the version 10100 the menu test expects.
            context.ChangeLogs.Add(new ChangeLog("first", "1399/01/01", 1, 1, 0));
            context.SaveChanges();
            (SalesGroupId, FunctionGroupId, ChartGroupId, TotalsGroupId, AdminGroupId) = (sales.Id, function.Id, chart.Id, totals.Id, adminOnly.Id);
        }
    }

    public class ReportGroupsTests : IClassFixture<ReportsFixture>
    {
        private readonly ReportsFixture _api;

        public ReportGroupsTests(ReportsFixture api)
        {
            _api = api;
        }

        /// <summary>
        /// One filter as the API reads it: the column key, the operator name and a value or a
        /// two-element range.
        /// </summary>
        private static object F(string key, string op, object value) => new { Key = key, Operator = op, Value = value };

        /// <summary>
        /// Logs in per call, so each request carries that user's token; every report call must
        /// answer 200, and the array has one entry per item of the group.
        /// </summary>
        private async Task<JArray> Report(string user, int groupId, params object[] filters)
        {
            var client = await _api.LogIn(user, "pass");
            var response = await client.PostAsJsonAsync($"api/ReportGroups/{groupId}", filters);
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            return JArray.Parse(await response.Content.ReadAsStringAsync());
        }

        /// <summary>
        /// Turns an item's data into strings; a JSON null becomes "", as the NULL share in the
        /// chart test shows.
        /// </summary>
        private static string[][] Rows(JToken item) => item["data"].Select(r => r.Select(v => v.ToString()).ToArray()).ToArray();

        [Fact]
        public async Task MenuShowsWhatEachRoleMaySee()
        {
            var reporter = JObject.Parse(await (await _api.LogIn("reporter", "pass")).GetStringAsync("api/ReportGroups"));
            var admin = JObject.Parse(await (await _api.LogIn("admin", "pass")).GetStringAsync("api/ReportGroups"));
            var both = JObject.Parse(await (await _api.LogIn("both", "pass")).GetStringAsync("api/ReportGroups"));

            Assert.Equal(10100, reporter["currentVersion"].Value<int>());
            // The hidden group is inactive, so only the parent remains for Reporter.
            var group = Assert.Single(reporter["items"]);
            Assert.Equal(new[] { "Sale list", "Sales of visitors", "Sale chart", "Totals" }, group["children"].Select(c => c["title"].ToString()));
            var sales = group["children"][0];
            Assert.Equal(new[] { "VisitorId", "DateFrom", "CustomerName", "TotalPrice" }, sales["filters"].Select(f => f["name"].ToString()));
            Assert.Equal("Udf_Filter_Visitor", sales["filters"][0]["selector"].ToString());
            var item = Assert.Single(sales["items"]);
            Assert.Equal(new[] { "CustomerName", "TotalPrice" }, item["headers"].Select(h => h["name"].ToString()));
            Assert.Equal("Approve", Assert.Single(item["actions"])["name"].ToString());
            Assert.Equal("Default", Assert.Single(group["children"][2]["items"][0]["dataSets"])["name"].ToString());
            Assert.Equal(new[] { "TotalPrice" }, group["children"][3]["items"][0]["topParts"].Select(p => p["name"].ToString()));
            Assert.Equal(new[] { "Admin only" }, Assert.Single(admin["items"])["children"].Select(c => c["title"].ToString()));
            // both reaches the sale list through two roles, yet its menu matches Reporter's with
            // no repeated child.
            Assert.Equal(group["children"].Select(c => c["title"]), Assert.Single(both["items"])["children"].Select(c => c["title"]));
        }

        [Fact]
        public async Task ViewItemIsFilteredByEachOperator()
        {
            // No filters: all four rows.
            Assert.Equal(4, Rows((await Report("reporter", _api.SalesGroupId))[0]).Length);
            // IN keeps visitors 1 and 2 (rows 1–3), the range open at its end drops row 4 from the
            // earlier year, and LIKE "Ali" keeps Ali and Alireza but drops Babak.
            var rows = Rows((await Report("reporter", _api.SalesGroupId,
                F("VisitorId", "IN", new[] { 1, 2 }), F("DateFrom", "BTW", new[] { "1399/01/01", null }), F("CustomerName", "LIKE", "Ali")))[0]);
            Assert.Equal(new[] { new[] { "Ali", "100" }, new[] { "Alireza", "200" } }, rows);
            // EQ 200 matches row 2 only.
            Assert.Equal(new[] { new[] { "Alireza", "200" } }, Rows((await Report("reporter", _api.SalesGroupId, F("TotalPrice", "EQ", 200)))[0]));
            // Visitor ids sent as strings work too: visitors 2 and 3 are rows 3 and 4, and the
            // range open at its start, ending where the later year begins, keeps only row 4.
            Assert.Equal(new[] { new[] { "Ali", "400" } }, Rows((await Report("reporter", _api.SalesGroupId,
                F("VisitorId", "IN", new[] { "2", "3" }), F("DateFrom", "BTW", new[] { null, "1399/01/01" })))[0]));
        }

        [Fact]
        public async Task SupervisorSeesOnlyItsRows()
        {
            // Supervisor 5 hides row 2 (supervisor 6), so LIKE "Ali" leaves rows 1 and 4.
            var rows = Rows((await Report("supervised", _api.SalesGroupId, F("CustomerName", "LIKE", "Ali")))[0]);
            Assert.Equal(new[] { new[] { "Ali", "100" }, new[] { "Ali", "400" } }, rows);
            // Rows 1, 3 and 4.
            Assert.Equal(3, Rows((await Report("supervised", _api.SalesGroupId))[0]).Length);
            // Visitors 1 and 2 within supervisor 5 are rows 1 and 3.
            Assert.Equal(new[] { new[] { "Ali", "100" }, new[] { "Babak", "300" } }, Rows((await Report("supervised", _api.SalesGroupId, F("VisitorId", "IN", new[] { 1, 2 })))[0]));
        }

        [Fact]
        public async Task FunctionItemGetsTheFiltersAsArguments()
        {
            // Visitor 1 owns rows 1 and 2; the range starting in the second month excludes row 1,
            // leaving Alireza.
            var rows = Rows((await Report("reporter", _api.FunctionGroupId, F("VisitorId", "IN", new[] { 1 }), F("DateFrom", "BTW", new[] { "1399/02/01", "1399/12/29" })))[0]);
            Assert.Equal(new[] { new[] { "Alireza" } }, rows);
            // With no visitor filter every visitor counts, and the open upper bound leaves rows
            // 1–3.
            Assert.Equal(3, Rows((await Report("reporter", _api.FunctionGroupId, F("DateFrom", "BTW", new[] { "1399/01/01", null })))[0]).Length);
        }

        [Fact]
        public async Task ChartItemGroupsRowsIntoSetsAndPartsFillTopAndBottom()
        {
            var charts = await Report("reporter", _api.ChartGroupId);
            // charts[0] is SaleChart; charts[1] is SaleShares, whose values are amount / 8.0: 12.5
            // and NULL (row 2) for visitor 1, 37.5 for visitor 2 and 50 for visitor 3.
            var chart = charts[0];
            // Sets are titled by SetId; SaleChart's WHERE keeps visitors 1 and 2 only.
            Assert.Equal(new[] { "1", "2" }, chart["setsTitle"].Select(t => t.ToString()));
            // Set 1 holds rows 1 and 2 and set 2 holds row 3, each set with its own labels.
            Assert.Equal(new[] { new[] { "100", "200" }, new[] { "300" } }, Rows(chart));
            Assert.Equal(new[] { "Ali", "Alireza" }, chart["labels"][0].Select(l => l.ToString()));
            // A fraction is kept, a NULL value stays null, and sets need no label column.
            Assert.Equal(new[] { new[] { "12.5", "" }, new[] { "37.5" }, new[] { "50" } }, Rows(charts[1]));

            var totals = (await Report("reporter", _api.TotalsGroupId))[0];
            // SUM of the amounts is 1000 and COUNT is 4.
            Assert.Equal(new[] { "1000" }, totals["topData"].Select(v => v.ToString()));
            Assert.Equal(new[] { "4" }, totals["bottomData"].Select(v => v.ToString()));
        }

        [Fact]
        public async Task WrongFilterKeyAndUnknownGroupAreRefused()
        {
            var client = await _api.LogIn("reporter", "pass");

            // A key that matches no configured filter name fails the request with a 500 that
            // states the reason.
            var wrongKey = await client.PostAsJsonAsync($"api/ReportGroups/{_api.SalesGroupId}", new[] { F("1 OR 1=1", "EQ", 1) });
            Assert.Equal(HttpStatusCode.InternalServerError, wrongKey.StatusCode);
            Assert.Contains("Invalid filter key", await wrongKey.Content.ReadAsStringAsync());
            // An unknown group id gives 404.
            Assert.Equal(HttpStatusCode.NotFound, (await client.PostAsJsonAsync("api/ReportGroups/99999", Array.Empty<object>())).StatusCode);
        }

        [Fact]
        public async Task SelectorsAnswerFromTheirProcedures()
        {
            var client = await _api.LogIn("supervised", "pass");

            var one = JObject.Parse(await client.GetStringAsync("api/ReportGroups/FilterSelectors/Udf_Filter_Visitor"));
            // For supervisor 5 the procedure returns visitors 1, 2 and 3 (rows 1, 3, 4); their
            // order is not fixed, so the keys are sorted before comparing.
            Assert.Equal(new[] { 1, 2, 3 }, one["keys"].Select(k => k.Value<int>()).OrderBy(k => k));
            Assert.Contains("Visitor 3", one["values"].Select(v => v.ToString()));
            // Only the selector of an active filter is run.
            Assert.Equal(HttpStatusCode.NotFound, (await client.GetAsync("api/ReportGroups/FilterSelectors/Udf_Filter_Missing")).StatusCode);

            var all = JObject.Parse(await client.GetStringAsync("api/ReportGroups/FilterSelectors"));
            // The action keys selectors by ViewName with a hidden text replaced (ib.ir.GJ()); the
            // stand-in's text matches nothing, so the dbo. prefix stays.
            Assert.Equal(new[] { "dbo.Udf_Filter_Visitor" }, all.Properties().Select(p => p.Name));
            // One fK per visitor the procedure returned.
            Assert.Equal(3, all["dbo.Udf_Filter_Visitor"]["fKs"].Count());
        }
    }
}
