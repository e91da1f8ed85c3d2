/*
 * Drives the report action endpoint POST api/Actions/{id}/exec/{rowId} end to end against a real
 * database. Each test creates its own SQL objects and a ReportAction through AddAction. It then
 * logs in a user whose name is unique within the class, because all three tests share the fixture
 * and so its database. Finally it checks the HTTP status, the body and, for the procedure run, the
 * row the procedure wrote.
 */
using System.Net;
using System.Net.Http.Json;
using DaldaRel.Data.Models.Entities;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json.Linq;
using Xunit;

namespace DaldaRel.Tests
{
    public class ActionsTests : IClassFixture<ApiFixture>
    {
        private readonly ApiFixture _api;

        public ActionsTests(ApiFixture api)
        {
            _api = api;
        }

        /// <summary>
        /// Saves a ReportAction under a new ReportItem, ReportGroup and ReportItemType, with names
        /// built from the procedure so repeated calls in the shared database don't collide;
        /// SaveChanges fills the action's Id, which is returned for the URL.
        /// </summary>
        private int AddAction(string procedure, int dbObjectType, int neededIdFlag)
        {
            using var context = _api.NewContext();
            var item = new ReportItem
            {
                Name = "Item" + procedure, Title = "t", DbObjectName = "v",
                ReportGroup = new ReportGroup { Name = "G" + procedure, Title = "g" },
                ReportItemType = new ReportItemType { Name = "Table", SpanSize = 12 }
            };
            var action = new ReportAction { Name = procedure, Title = "a", DbObjectName = procedure, DbObjectType = dbObjectType, NeededIdFlag = neededIdFlag, ReportItem = item };
            context.ReportActions.Add(action);
            context.SaveChanges();
            return action.Id;
        }

        [Fact]
        public async Task ProcedureActionRunsWithRowIdInputsAndUserId()
        {
            var user = _api.AddUser("acting", "pass", Role.Items.Admin);
            using (var context = _api.NewContext())
            {
                // The Approval table records what the procedure received, so each argument can be
                // checked after the call; the procedure's SELECT supplies the message the API
                // returns.
                context.Database.ExecuteSqlRaw("CREATE TABLE Approval (RowId INT, Note NVARCHAR(100), Amount DECIMAL(18, 2), ApprovedBy INT)");
                context.Database.ExecuteSqlRaw(@"CREATE PROCEDURE usp_Approve @Id INT, @UserId INT, @Note NVARCHAR(100), @Amount DECIMAL(18, 2)
AS
BEGIN
    INSERT INTO Approval (RowId, Note, Amount, ApprovedBy) VALUES (@Id, @Note, @Amount, @UserId);
    SELECT N'Row ' + CONVERT(NVARCHAR(10), @Id) + N' approved' AS Message;
END");
            }
            // NeedUserIdFlag asks for the caller's id to be passed as @UserId, which the test
            // later finds in ApprovedBy.
            var actionId = AddAction("usp_Approve", 0, ReportAction.NeedUserIdFlag);
            var client = await _api.LogIn("acting", "pass");

            // Row id 42 travels from the URL into @Id; Note and Amount bind to the parameters of
            // the same names, and Amount is sent as the text "12.5" with Type Number so it arrives
            // as the decimal 12.5.
            var response = await client.PostAsJsonAsync($"api/Actions/{actionId}/exec/42",
                new object[] { new { Key = "Note", Value = "ok" }, new { Key = "Amount", Value = "12.5", Type = "Number" } });

            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            // The procedure's Message column comes back as the camel-cased "message" property.
            Assert.Equal("Row 42 approved", JObject.Parse(await response.Content.ReadAsStringAsync())["message"].ToString());
            using var read = _api.NewContext();
            var rows = read.Database.SqlQueryRaw<ApprovalRow>("SELECT RowId, Note, Amount, ApprovedBy FROM Approval").ToList();
            // Assert.Single also shows the procedure inserted exactly one row.
            Assert.Equal(new ApprovalRow { RowId = 42, Note = "ok", Amount = 12.5m, ApprovedBy = user.Id }, Assert.Single(rows));
        }

        /// <summary>
        /// A record, so Assert.Equal compares the four columns by value; SqlQueryRaw fills it by
        /// matching column names to property names.
        /// </summary>
        public record ApprovalRow
        {
            public int RowId { get; init; }
            public string Note { get; init; }
            public decimal Amount { get; init; }
            public int ApprovedBy { get; init; }
        }

        [Fact]
        public async Task UnknownOrViewActionIsNotFound()
        {
            _api.AddUser("viewer", "pass", Role.Items.Reporter);
            // Type 1 marks a non-procedure object; the endpoint answers it with 404, just as it
            // answers an id that has no action at all.
            var viewActionId = AddAction("_ShowSomething", 1, 0);
            var client = await _api.LogIn("viewer", "pass");

            Assert.Equal(HttpStatusCode.NotFound, (await client.PostAsJsonAsync($"api/Actions/{viewActionId}/exec/1", Array.Empty<object>())).StatusCode);
            Assert.Equal(HttpStatusCode.NotFound, (await client.PostAsJsonAsync("api/Actions/99999/exec/1", Array.Empty<object>())).StatusCode);
        }

        [Fact]
        public async Task ProcedureErrorReachesTheCaller()
        {
            _api.AddUser("failing", "pass", Role.Items.Admin);
            // RAISERROR with severity 16 makes the procedure call fail.
            using (var context = _api.NewContext())
                context.Database.ExecuteSqlRaw("CREATE PROCEDURE usp_Refuse @Id INT AS BEGIN RAISERROR('refused by the ERP', 16, 1); END");
            var actionId = AddAction("usp_Refuse", 0, 0);
            var client = await _api.LogIn("failing", "pass");

            var response = await client.PostAsJsonAsync($"api/Actions/{actionId}/exec/1", Array.Empty<object>());

            // The test expects a 500 whose body carries the procedure's error text.
            Assert.Equal(HttpStatusCode.InternalServerError, response.StatusCode);
            Assert.Contains("refused by the ERP", await response.Content.ReadAsStringAsync());
        }
    }
}
