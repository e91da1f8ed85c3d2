/*
 * Covers user management under api/Admin, which only SysAdmin may use: a full create, edit, list,
 * password reset and delete cycle, the 401 every other caller gets, and the 404 for an unknown
 * migration command. Passwords are checked indirectly. The stored value must differ from the plain
 * text, while logging in with that text must still succeed.
 */
using System.Net;
using System.Net.Http.Json;
using DaldaRel.Data.Models.Entities;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json.Linq;
using Xunit;

namespace DaldaRel.Tests
{
    public class AdminTests : IClassFixture<ApiFixture>
    {
        private readonly ApiFixture _api;

        public AdminTests(ApiFixture api)
        {
            _api = api;
        }

        /// <summary>
        /// Reads a user back through a fresh context with roles loaded, so it sees only what the
        /// API committed; it returns null once the user is deleted.
        /// </summary>
        private User Stored(int id)
        {
            using var context = _api.NewContext();
            return context.Users.Include(u => u.UserRoles).ThenInclude(r => r.Role).SingleOrDefault(u => u.Id == id);
        }

        [Fact]
        public async Task SysAdminCreatesEditsListsResetsAndDeletesUsers()
        {
            var root = _api.AddUser("root", "root-pass", Role.Items.SysAdmin);
            _api.AddUser("someone", "x", Role.Items.Reporter);
            var admin = await _api.LogIn("root", "root-pass");
            // A password stored in plain text is stored hashed once it has logged in.
            Assert.NotEqual("root-pass", Stored(root.Id).Password);
            // A second login shows that the hashed value written during the first one still
            // verifies.
            await _api.LogIn("root", "root-pass");

            // The role is given by name; the returned id is used by every later call.
            var created = JObject.Parse(await (await admin.PostAsJsonAsync("api/Admin/users",
                new { Username = "ali", Password = "p1", FirstName = "Ali", LastName = "A", SupervisorId = 7, Role = "Reporter" })).Content.ReadAsStringAsync());
            var id = created["id"].Value<int>();
            // The API returns the password blanked as an empty string.
            Assert.Equal("", created["password"].ToString());
            Assert.NotEqual("p1", Stored(id).Password);
            await _api.LogIn("ali", "p1");

            // The edit sends no password and changes name, supervisor and role in one request.
            var edited = await admin.PutAsJsonAsync("api/Admin/users",
                new { Id = id, Username = "ali2", FirstName = "Ali", LastName = "B", SupervisorId = 8, Role = "SysAdmin" });
            Assert.Equal(HttpStatusCode.OK, edited.StatusCode);
            var user = Stored(id);
            // Assert.Single shows the role was replaced, not added beside Reporter.
            Assert.Equal(("ali2", 8, "SysAdmin"), (user.Username, user.SupervisorId, Assert.Single(user.UserRoles).Role.Name));

            var list = JArray.Parse(await admin.GetStringAsync("api/Admin/users"));
            // The listing also reports the role by name and a blank password.
            Assert.Contains(list, u => u["username"].ToString() == "ali2" && u["role"].ToString() == "SysAdmin" && u["password"].ToString() == "");

            var reset = await admin.PostAsJsonAsync("api/Admin/users/resetPassword", new { Id = id, Password = "p2" });
            Assert.Equal(HttpStatusCode.OK, reset.StatusCode);
            Assert.NotEqual("p2", Stored(id).Password);
            // Only the new password is expected to work after the reset.
            await _api.LogIn("ali2", "p2");

            Assert.Equal(HttpStatusCode.OK, (await admin.DeleteAsync($"api/Admin/users/{id}")).StatusCode);
            Assert.Null(Stored(id));
            // Deleting again returns 404, since the user is gone.
            Assert.Equal(HttpStatusCode.NotFound, (await admin.DeleteAsync($"api/Admin/users/{id}")).StatusCode);
        }

        [Fact]
        public async Task OthersGetUnauthorized()
        {
            var target = _api.AddUser("victim", "v", Role.Items.Reporter);
            // An Admin but not a SysAdmin, so every call below must be refused.
            _api.AddUser("plain", "plain-pass", Role.Items.Admin);
            var client = await _api.LogIn("plain", "plain-pass");

            Assert.Equal(HttpStatusCode.Unauthorized, (await client.GetAsync("api/Admin/users")).StatusCode);
            Assert.Equal(HttpStatusCode.Unauthorized, (await client.PostAsJsonAsync("api/Admin/users", new { Username = "n", Role = "Admin" })).StatusCode);
            Assert.Equal(HttpStatusCode.Unauthorized, (await client.PutAsJsonAsync("api/Admin/users", new { Id = target.Id, Username = "n", Role = "Admin" })).StatusCode);
            Assert.Equal(HttpStatusCode.Unauthorized, (await client.PostAsJsonAsync("api/Admin/users/resetPassword", new { Id = target.Id, Password = "n" })).StatusCode);
            Assert.Equal(HttpStatusCode.Unauthorized, (await client.DeleteAsync($"api/Admin/users/{target.Id}")).StatusCode);
            // Without [Authorize], a request with no token reaches UserHasRole, which finds no user.
            Assert.Equal(HttpStatusCode.Unauthorized, (await _api.Client.DeleteAsync($"api/Admin/users/{target.Id}")).StatusCode);
            Assert.Equal(HttpStatusCode.Unauthorized, (await _api.Client.GetAsync("api/Admin/Migration")).StatusCode);
            // The user still exists, so the refused deletes changed nothing.
            Assert.NotNull(Stored(target.Id));
        }

        [Fact]
        public async Task UnknownMigrationCommandIsNotFound()
        {
            _api.AddUser("root2", "root-pass", Role.Items.SysAdmin);
            var admin = await _api.LogIn("root2", "root-pass");

            // An unknown command name under Migration gives 404 even to an allowed caller.
            Assert.Equal(HttpStatusCode.NotFound, (await admin.GetAsync("api/Admin/Migration/Nothing")).StatusCode);
        }
    }
}
