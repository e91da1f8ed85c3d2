using System.Net;
using Microsoft.AspNetCore.Mvc.Testing;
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
                b.UseSetting("ConnectionStrings:Gi", "Server=127.0.0.1,1;Database=None;User Id=sa;Password=x;Encrypt=False;Connect Timeout=2"));
            using var client = factory.CreateClient();

            var response = await client.GetAsync("/nothing-here");

            Assert.Equal(HttpStatusCode.NotFound, response.StatusCode);
        }
    }
}
