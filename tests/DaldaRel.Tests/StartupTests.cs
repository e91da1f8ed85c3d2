/*
 * Checks how the host starts when the database is unusable. One test points the Gi connection
 * string at an unreachable loopback port with a two-second connect timeout, then checks that
 * requests are still routed. The other test uses a fixture that adds a logger capturing every
 * Error or Critical entry. It checks that each model table exists and is empty, that migration
 * logged SQL error 1767 and left no applied migrations, that seeding logged its own failure, and
 * that the admin migration endpoint returns 500 naming the foreign key.
 */
using System.Collections.Concurrent;
using System.Net;
using DaldaRel.Data.Models.Entities;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using Xunit;

namespace DaldaRel.Tests
{
    public class StartupTests
    {
        [Fact]
        public async Task HostServesWhenNoDatabaseIsReachable()
        {
            // Startup logs the migration and seeding failures and keeps serving.
            using var factory = new WebApplicationFactory<Program>().WithWebHostBuilder(b =>
                b.ConfigureAppConfiguration(c => c.AddInMemoryCollection(new Dictionary<string, string>
                {
                    ["ConnectionStrings:Gi"] = "Server=127.0.0.1,1;Database=None;User Id=sa;Password=x;Encrypt=False;Connect Timeout=2"
                })));
            // CreateClient starts the host, so a startup that threw would fail here before any
            // request is sent.
            using var client = factory.CreateClient();

            var response = await client.GetAsync("/nothing-here");

            // A 404 rather than a 500 or a connection failure shows the pipeline is serving
            // normally.
            Assert.Equal(HttpStatusCode.NotFound, response.StatusCode);
        }
    }

    /// <summary>
    /// Start-up against an empty database in the stand-in.
    /// </summary>
    public class EmptyDatabaseStartupTests : IClassFixture<EmptyDatabaseStartupTests.LoggingFixture>
    {
        public class LoggingFixture : ApiFixture
        {
            /// <summary>
            /// Concurrent because log entries can be written from several threads while the host
            /// runs.
            /// </summary>
            public ConcurrentQueue<(string Message, Exception Exception)> Errors { get; } = new();

            protected override void Configure(IWebHostBuilder builder)
            {
                // The provider is added to the fixture's host, so errors logged during its
                // start-up land in Errors.
                builder.ConfigureLogging(l => l.AddProvider(new ErrorLog(Errors)));
            }
        }

        /// <summary>
        /// Acts as both provider and logger: every category gets this same instance and queue.
        /// Scopes are not tracked, and Dispose has nothing to release.
        /// </summary>
        private class ErrorLog(ConcurrentQueue<(string, Exception)> errors) : ILoggerProvider, ILogger
        {
            public ILogger CreateLogger(string categoryName) => this;
            public void Dispose() { }
            public IDisposable BeginScope<TState>(TState state) => null;
            public bool IsEnabled(LogLevel logLevel) => logLevel >= LogLevel.Error;
            public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception exception, Func<TState, Exception, string> formatter)
            {
                // Log checks the level again because callers may call it without asking IsEnabled
                // first.
                if (IsEnabled(logLevel))
                    errors.Enqueue((formatter(state, exception), exception));
            }
        }

        private readonly LoggingFixture _api;

        public EmptyDatabaseStartupTests(LoggingFixture api)
        {
            _api = api;
        }

        [Fact]
        public async Task StartUpCreatesTheModelsTablesAndMigrateFailsAsOnSqlServer()
        {
            using var context = _api.NewContext();
            foreach (var entityType in context.Model.GetEntityTypes())
                Assert.Equal(0, context.Database.SqlQueryRaw<int>($"SELECT COUNT(*) AS [Value] FROM [{entityType.GetSchema()}].[{entityType.GetTableName()}]").Single());

            // Migrate fails in HMG1 at ReportHeader's foreign key to a ReportHeaderType table that
            // no migration creates, as on SQL Server.
            var migrate = Assert.Single(_api.Errors, e => e.Message == ib.ir.Gh()).Exception;
            Assert.Equal(1767, Assert.IsType<SqlException>(migrate).Number);
            // The failed migration is not recorded in the history table.
            Assert.Empty(context.Database.GetAppliedMigrations());
            // Seeding stops at the first hidden SQL text, DropRequirements.
            var seeding = Assert.Single(_api.Errors, e => e.Message == ib.ir.GI()).Exception;
            Assert.Contains(ib.ir.fY() + ib.ir.fw(), seeding.Message);

            // The migration endpoint fails the same way.
            _api.AddUser("sys", "pass", Role.Items.SysAdmin);
            var admin = await _api.LogIn("sys", "pass");
            var response = await admin.GetAsync("api/Admin/Migration");
            Assert.Equal(HttpStatusCode.InternalServerError, response.StatusCode);
            // The endpoint returns the failure as a 500 whose body names the foreign key that
            // could not be created.
            Assert.Contains("FK_ReportHeader_ReportHeaderType", await response.Content.ReadAsStringAsync());
        }
    }
}
