/*
 * Gives each test class a running API over its own database. The constructor starts a TdsServer
 * over a new data directory, points the app's Gi connection string at it and builds the shared
 * client. NewContext and AddUser add data directly through EF Core, and LogIn turns credentials
 * into a bearer-token client. Subclasses add data in their own constructors, which run after this
 * one; Dispose stops the app, then the server, then removes the files.
 */
using System.Net.Http.Headers;
using System.Net.Http.Json;
using DaldaRel.Data.Models.Contexts;
using DaldaRel.Data.Models.Entities;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Newtonsoft.Json.Linq;
using SqlServerStandIn;

namespace DaldaRel.Tests
{
    /// <summary>
    /// The SQL Server stand-in on a free loopback port with an empty database, and the program
    /// started against it as `dotnet run` starts it.
    /// </summary>
    public class ApiFixture : IDisposable
    {
        /// <summary>
        /// A GUID-named directory per fixture instance, so fixtures of different test classes never
        /// share database files.
        /// </summary>
        private readonly string _dataDirectory = Path.Combine(Path.GetTempPath(), "daldarel-tests-" + Guid.NewGuid().ToString("N"));
        public TdsServer Server { get; }
        public string ConnectionString { get; }
        public WebApplicationFactory<Program> Factory { get; }
        public HttpClient Client { get; }

        public ApiFixture()
        {
            Server = new TdsServer(new SqlEngine(_dataDirectory));
            Server.Start();
            // Built after Start because Server.Port is read to address the server; encryption is
            // turned off for the local connection.
            ConnectionString = $"Server=127.0.0.1,{Server.Port};Database=Reports;User Id=sa;Password=x;Encrypt=False;TrustServerCertificate=True";
            Factory = new WebApplicationFactory<Program>().WithWebHostBuilder(b =>
            {
                // Added after appsettings.json, so it wins over the file's connection string.
                b.ConfigureAppConfiguration(c => c.AddInMemoryCollection(new Dictionary<string, string> { ["ConnectionStrings:Gi"] = ConnectionString }));
                // Hook for subclasses to change the host further; it runs after the connection
                // string override.
                Configure(b);
            });
            // Carries no token; used for logging in and for the tests of unauthenticated calls.
            Client = Factory.CreateClient();
        }

        protected virtual void Configure(IWebHostBuilder builder)
        {
        }

        public AdminContext NewContext()
        {
            // A new context per call, which the caller disposes, so each read sees committed data.
            return new AdminContext(new DbContextOptionsBuilder<AdminContext>().UseSqlServer(ConnectionString).Options);
        }

        /// <summary>
        /// Stores a user with one role (created when missing) and returns it.
        /// </summary>
        public User AddUser(string username, string password, Role.Items role, int supervisorId = 0)
        {
            using var context = NewContext();
            // Reuses a stored role of the same name, so users with one role share one row; the
            // enum name serves as both name and title.
            var storedRole = context.Roles.FirstOrDefault(r => r.Name == role.ToString()) ?? new Role { Name = role.ToString(), Title = role.ToString() };
            var user = new User
            {
                Username = username, Password = password, FirstName = username, LastName = "", SupervisorId = supervisorId,
                UserRoles = new List<RoleUser> { new RoleUser { Role = storedRole } }
            };
            context.Users.Add(user);
            // SaveChanges fills user.Id, which tests use in URLs and assertions.
            context.SaveChanges();
            return user;
        }

        /// <summary>
        /// A client that sends the token POST api/Users/authenticate issues for the user.
        /// </summary>
        public async Task<HttpClient> LogIn(string username, string password)
        {
            var response = await Client.PostAsJsonAsync("api/Users/authenticate", new { Username = username, Password = password });
            // A failed login throws here, so a test with bad credentials stops at this line.
            response.EnsureSuccessStatusCode();
            var token = JObject.Parse(await response.Content.ReadAsStringAsync())["token"].ToString();
            // A separate client per login keeps each token off Client and away from other users.
            var client = Factory.CreateClient();
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
            return client;
        }

        public void Dispose()
        {
            Factory.Dispose();
            Server.Dispose();
            // An IOException while deleting the directory is ignored.
            try { Directory.Delete(_dataDirectory, true); } catch (IOException) { }
        }
    }
}
