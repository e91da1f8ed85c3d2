/*
 * Checks that POST api/Users/authenticate returns roles and a token, and that the token opens
 * [Authorize] actions such as the change log endpoints. It also checks that a wrong password, a
 * missing token and a malformed token are each refused.
 */
using System.Net;
using System.Net.Http.Json;
using DaldaRel.Data.Models.Entities;
using Newtonsoft.Json.Linq;
using Xunit;

namespace DaldaRel.Tests
{
    public class AuthTests : IClassFixture<ApiFixture>
    {
        private readonly ApiFixture _api;

        public AuthTests(ApiFixture api)
        {
            _api = api;
        }

        [Fact]
        public async Task LogInIssuesATokenThatAuthorizeActionsAccept()
        {
            _api.AddUser("reporter", "secret", Role.Items.Reporter);
            using (var context = _api.NewContext())
            {
                // The last three arguments combine as a·10000 + b·100 + c in the numbers asserted
                // below: (1, 0, 0) gives 10000 and (1, 2, 3) gives 10203.
                context.ChangeLogs.AddRange(new ChangeLog("first", "1399/01/01", 1, 0, 0), new ChangeLog("second", "1399/02/01", 1, 2, 3));
                context.SaveChanges();
            }

            var response = await _api.Client.PostAsJsonAsync("api/Users/authenticate", new { Username = "reporter", Password = "secret" });
            var body = JObject.Parse(await response.Content.ReadAsStringAsync());
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            Assert.Equal(new[] { "Reporter" }, body["roles"].ToObject<string[]>());

            var client = await _api.LogIn("reporter", "secret");
            // The newest entry's number, 10203.
            Assert.Equal(10203, await client.GetFromJsonAsync<int>("api/ChangeLogs/last"));
            Assert.Equal(2, JArray.Parse(await client.GetStringAsync("api/ChangeLogs")).Count);
            // Only entries above 10000 come back, so "first", at exactly 10000, is left out.
            var newer = JArray.Parse(await client.GetStringAsync("api/ChangeLogs/10000"));
            Assert.Equal("second", Assert.Single(newer)["description"].ToString());
        }

        [Fact]
        public async Task WrongPasswordGetsNoToken()
        {
            _api.AddUser("admin1", "right", Role.Items.Admin);

            var response = await _api.Client.PostAsJsonAsync("api/Users/authenticate", new { Username = "admin1", Password = "wrong" });

            // A wrong password gives 400, not 401.
            Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
        }

        [Theory]
        [InlineData(null)]
        [InlineData("Bearer not.a.token")]
        public async Task AuthorizeActionsRefuseRequestsWithoutAValidToken(string authorization)
        {
            var request = new HttpRequestMessage(HttpMethod.Get, "api/ChangeLogs");
            // TryAddWithoutValidation lets the malformed value reach the server unchanged; the
            // null case sends no header.
            if (authorization != null)
                request.Headers.TryAddWithoutValidation("Authorization", authorization);

            var response = await _api.Client.SendAsync(request);

            Assert.Equal(HttpStatusCode.Unauthorized, response.StatusCode);
        }
    }
}
