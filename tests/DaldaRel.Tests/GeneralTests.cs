/*
 * Exercises POST PublicInformation for the MnpLimitation type. It must report failure while no
 * such row exists, and update the stored row's value, dates and user once one does. Without a
 * payload it must return 400, and without a token 401.
 */
using System.Net;
using System.Net.Http.Json;
using DaldaRel.Data.Models.Entities;
using DaldaRel.Data.Models.Entities.Authentication;
using Newtonsoft.Json.Linq;
using Xunit;

namespace DaldaRel.Tests
{
    public class GeneralTests : IClassFixture<ApiFixture>
    {
        private readonly ApiFixture _api;

        public GeneralTests(ApiFixture api)
        {
            _api = api;
        }

        /// <summary>
        /// PublicInformation is itself a JSON string inside the request body; the value is pasted
        /// in unescaped, so the tests pass plain digits.
        /// </summary>
        private static object Command(string value) => new
        {
            PublicInformation = "{\"Value\":\"" + value + "\",\"FromDate\":\"2021-01-01T00:00:00\",\"ToDate\":\"2021-02-01T00:00:00\"}",
            PublicInformationType = "MnpLimitation"
        };

        [Fact]
        public async Task MnpLimitationUpdatesTheStoredRow()
        {
            var user = _api.AddUser("operator", "op-pass", Role.Items.Admin);
            var client = await _api.LogIn("operator", "op-pass");

            var none = await client.PostAsJsonAsync("PublicInformation", Command("3"));
            // No MnpLimitation row exists yet, so isSuccess is false.
            Assert.False(JObject.Parse(await none.Content.ReadAsStringAsync())["isSuccess"].Value<bool>());

            int id;
            using (var context = _api.NewContext())
            {
                // Seeded with value 1 and today's dates, so the value and each date visibly change
                // after the update.
                var row = new TimeBoundData { DataType = (byte)TimeBoundDataType.MnpLimitation, Value = "1", FromDate = DateTime.Today, ToDate = DateTime.Today, InsDate = DateTime.Today };
                context.TimeBoundData.Add(row);
                context.SaveChanges();
                id = row.Id;
            }

            var response = await client.PostAsJsonAsync("PublicInformation", Command("5"));
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            Assert.True(JObject.Parse(await response.Content.ReadAsStringAsync())["isSuccess"].Value<bool>());
            using (var context = _api.NewContext())
            {
                var row = context.TimeBoundData.Single(d => d.Id == id);
                // UserAccountId holds the caller's id as text.
                Assert.Equal(("5", new DateTime(2021, 1, 1), new DateTime(2021, 2, 1), user.Id.ToString()), (row.Value, row.FromDate, row.ToDate, row.UserAccountId));
            }

            // Without PublicInformation the request is refused with 400.
            Assert.Equal(HttpStatusCode.BadRequest, (await client.PostAsJsonAsync("PublicInformation", new { PublicInformationType = "MnpLimitation" })).StatusCode);
        }

        [Fact]
        public async Task RequestWithoutTokenIsUnauthorized()
        {
            var response = await _api.Client.PostAsJsonAsync("PublicInformation", Command("9"));

            Assert.Equal(HttpStatusCode.Unauthorized, response.StatusCode);
        }
    }
}
