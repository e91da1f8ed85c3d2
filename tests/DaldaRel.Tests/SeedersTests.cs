/*
 * Builds one shared test database and then calls the report and action endpoints against it. It
 * runs the ERP schema and sample SQL from the repository's stubs folder, then runs the seeders so
 * that each one is built after the seeders it takes as arguments. It records any report-item
 * seeder whose constructor throws, so one failure does not stop the whole fixture. The tests log
 * in through the API, post filters to a report group, and check column counts, rows and computed
 * sums against the sample data. One test executes a seeded action and reads back the column its
 * procedure sets.
 */
using System.Net;
using System.Net.Http.Json;
using System.Reflection;
using System.Text.RegularExpressions;
using DaldaRel.Data;
using DaldaRel.Data.ReportItemSeeders;
using DaldaRel.Data.Models.Contexts;
using DaldaRel.Data.Models.Entities;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json.Linq;
using Xunit;

namespace DaldaRel.Tests
{
    /// <summary>
    /// The ERP stand-in script with its sample rows, and the seeders run in Initialize's order.
    /// Initialize itself stops at the hidden requirements SQL, and ReportItemsSeeder's scan names
    /// a hidden namespace, so the item seeders are constructed here as that scan would.
    /// </summary>
    public class SeedersFixture : ApiFixture
    {
        /// <summary>
        /// Maps each report-item seeder type whose constructor threw to that inner exception. It is
        /// filled in the constructor and read by the first test, which expects exactly one entry.
        /// </summary>
        public Dictionary<Type, Exception> ItemSeederFailures { get; } = new();
        /// <summary>
        /// Key of the pre-invoice that the accept-action test executes on and then reads back, so
        /// the sample script must insert a PreInvoice row with this key.
        /// </summary>
        public int PreInvoiceId = 1;

        public static void RunScript(AdminContext context, string file)
        {
            var root = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "DaldaRel.slnx")))
                root = Path.GetDirectoryName(root);
            // In Multiline mode the pattern matches GO alone on a line, with optional surrounding
            // whitespace. So "CREATE …\nGO\nINSERT …" yields two batches, and the empty text after
            // a trailing GO is skipped by the length check.
            foreach (var batch in Regex.Split(File.ReadAllText(Path.Combine(root, "stubs", "Erp", file)), @"^\s*GO\s*$", RegexOptions.Multiline))
                if (batch.Trim().Length > 0)
                    context.Database.ExecuteSqlRaw(batch);
        }

        public SeedersFixture()
        {
            using var context = NewContext();
            // The schema script runs before the sample rows, which insert into its tables.
            RunScript(context, "erp.sql");
            RunScript(context, "erp-sample.sql");

            var roles = new RolesSeeder(context);
            roles.Seed();
            var filterTypes = new FilterTypesSeeder(context);
            filterTypes.Seed();
            // Each dependent seeder gets the earlier seeder instances: filters after filter types,
            // headers after header types, groups after filters and roles.
            var filters = new ReportFiltersSeeder(context, filterTypes);
            filters.Seed();
            var headerTypes = new HeaderTypesSeeder(context);
            headerTypes.Seed();
            var headers = new ReportHeadersSeeder(context, headerTypes);
            headers.Seed();
            var itemTypes = new ItemTypesSeeder(context);
            itemTypes.Seed();
            var groups = new ReportGroupsSeeder(context, filters, roles);
            groups.Seed();
            var styles = new ChartStylesSeeder(context);
            styles.Seed();

            // Every concrete subclass of BaseReportItemSeeder in exactly its namespace is created
            // with the same five dependencies. A type without that constructor raises
            // MissingMethodException, which is not caught here.
            foreach (var type in SeederTypes(typeof(BaseReportItemSeeder)))
            {
                try
                {
                    // Activator wraps constructor exceptions in TargetInvocationException, so only
                    // constructor failures are recorded. Exceptions from IsEnable or GetSeeds are
                    // not wrapped and still fail the fixture.
                    var seeder = (BaseReportItemSeeder)Activator.CreateInstance(type, context, groups, itemTypes, styles, headers);
                    if (seeder.IsEnable())
                        context.ReportItems.AddRange(seeder.GetSeeds());
                }
                catch (TargetInvocationException e)
                {
                    ItemSeederFailures[type] = e.InnerException;
                }
            }
            // Seeds from all item seeders are staged with AddRange and saved here in one call,
            // before the action seeders run.
            context.SaveChanges();

            var inputTypes = new ActionInputTypesSeeder(context);
            inputTypes.Seed();
            var inputs = new ActionInputsSeeder(context, inputTypes);
            inputs.Seed();
            // ReportActionsSeeder gets a newly constructed ReportItemsSeeder with the same
            // dependencies. Its Seed is not called.
            new ReportActionsSeeder(context, new ReportItemsSeeder(context, groups, itemTypes, styles, headers), groups, inputs).Seed();

            AddUser("reporter", "pass", Role.Items.Reporter);
            // Same role as reporter but with supervisorId 2, which the function-item test uses to
            // narrow the rows.
            AddUser("supervisor", "pass", Role.Items.Reporter, supervisorId: 2);
        }

        /// <summary>
        /// Sub-namespaces are excluded by the exact namespace comparison. The base type itself
        /// passes only if it is not abstract.
        /// </summary>
        public static IEnumerable<Type> SeederTypes(Type baseType) =>
            baseType.Assembly.GetTypes().Where(t => t.Namespace == baseType.Namespace && !t.IsAbstract && baseType.IsAssignableFrom(t));
    }

    /// <summary>
    /// xUnit builds SeedersFixture once for this class, so every test reads the same seeded
    /// database.
    /// </summary>
    public class SeedersTests : IClassFixture<SeedersFixture>
    {
        private readonly SeedersFixture _api;

        public SeedersTests(SeedersFixture api)
        {
            _api = api;
        }

        private Task<JArray> Report(ReportGroupsSeeder.Items group, params object[] filters) => Report("reporter", group, filters);

        /// <summary>
        /// Resolves the group id from the enum value's name and posts the filters as a JSON array.
        /// It asserts 200 and returns the array of the group's items, each carrying its rows under
        /// "data".
        /// </summary>
        private async Task<JArray> Report(string user, ReportGroupsSeeder.Items group, params object[] filters)
        {
            int groupId;
            using (var context = _api.NewContext())
                groupId = context.ReportGroups.Single(g => g.Name == group.ToString()).Id;
            var client = await _api.LogIn(user, "pass");
            var response = await client.PostAsJsonAsync($"api/ReportGroups/{groupId}", filters);
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            return JArray.Parse(await response.Content.ReadAsStringAsync());
        }

        [Fact]
        public void ItemSeedersCreateTheirObjectsExceptWhereTheGivenSqlIsRefused()
        {
            // ReceivedList's given view calls FormatDateG2J without its schema (Msg 195).
            var failure = Assert.Single(_api.ItemSeederFailures);
            Assert.Equal(typeof(ReceivedListSeeder), failure.Key);
            Assert.Equal(195, Assert.IsType<SqlException>(failure.Value).Number);
            using var context = _api.NewContext();
            // Stored items must equal the seeder types less the one that failed, so each other
            // seeder is expected to contribute one item.
            Assert.Equal(SeedersFixture.SeederTypes(typeof(BaseReportItemSeeder)).Count() - 1, context.ReportItems.Count());
        }

        [Fact]
        public async Task ViewItemAnswersItsReport()
        {
            var rows = (await Report(ReportGroupsSeeder.Items.Customers))[0]["data"];

            Assert.NotEmpty(rows);
            // The first Customers row has 11 columns.
            Assert.Equal(11, rows[0].Count());
            // Visitor 1 sold 800000 with a 10000 discount and 50000 returned: 740000 net.
            var visitors = (await Report(ReportGroupsSeeder.Items.VisitorsSale))[0]["data"];
            // Column 0 holds the visitor's name and column 9 the net sale.
            Assert.Equal(740000, (int)visitors.Single(row => (string)row[0] == "علی احمدی")[9]);
        }

        [Fact]
        public async Task FunctionItemAnswersItsReport()
        {
            // Serialized as {Key, Operator, Value}: a BTW filter on the from-date with a range
            // wide enough to cover the sample rows.
            var dates = new { Key = FA.DateFrom, Operator = "BTW", Value = new[] { "1390/01/01", "1410/01/01" } };
            var all = (await Report("reporter", ReportGroupsSeeder.Items.CustomerBedehkaranGhadimi, dates))[0]["data"];
            var supervised = (await Report("supervisor", ReportGroupsSeeder.Items.CustomerBedehkaranGhadimi, dates))[0]["data"];

            // The function's rows have 10 columns, with the customer key first.
            Assert.Equal(10, all[0].Count());
            // Customers 1 and 3 are visited under supervisor 2, customer 2 under supervisor 3.
            Assert.Contains(all, row => (int)row[0] == 2);
            Assert.NotEmpty(supervised);
            Assert.All(supervised, row => Assert.Contains((int)row[0], new[] { 1, 3 }));
        }

        [Fact]
        public async Task DashboardChartItemsAnswerTheirReports()
        {
            var items = await Report(ReportGroupsSeeder.Items.Dashboard);

            // The Dashboard group holds four chart items, and each must return at least one row.
            Assert.Equal(4, items.Count);
            Assert.All(items, item => Assert.NotEmpty(item["data"]));
        }

        [Fact]
        public async Task SelectorSeedersCreateTheirFunctionsAndTheFiltersAnswer()
        {
            using (var context = _api.NewContext())
                foreach (var function in new[] { "Visitors", "BankNames", "UserNames" })
                    Assert.NotEmpty(context.Database.SqlQueryRaw<string>("SELECT Name AS [Value] FROM " + function + "()").ToList());

            var client = await _api.LogIn("reporter", "pass");
            var selectors = JObject.Parse(await client.GetStringAsync("api/ReportGroups/FilterSelectors"));
            // The response has one property per filter selector, and 19 are expected.
            Assert.Equal(19, selectors.Count);
            Assert.NotEmpty(selectors[FE.Udf_FilterVisitor]["keys"]);
        }

        [Fact]
        public async Task AcceptPreInvoiceActionRunsItsProcedure()
        {
            int actionId;
            using (var context = _api.NewContext())
                actionId = context.ReportActions.Single(a => a.Name == ReportActionsSeeder.Items.AcceptPreInvoice.ToString()).Id;
            var client = await _api.LogIn("reporter", "pass");

            // An empty JSON array is sent as the action's inputs.
            var response = await client.PostAsJsonAsync($"api/Actions/{actionId}/exec/{_api.PreInvoiceId}", Array.Empty<object>());

            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            Assert.Contains("accepted", JObject.Parse(await response.Content.ReadAsStringAsync())["message"].ToString());
            using var read = _api.NewContext();
            // SaleAccept is cast to INT so it maps to int, and the interpolated key becomes a SQL
            // parameter.
            Assert.Equal(1, read.Database.SqlQuery<int>($"SELECT CAST(SaleAccept AS INT) AS [Value] FROM PreInvoice WHERE PreInvoiceMasterKey = {_api.PreInvoiceId}").Single());
        }
    }
}
