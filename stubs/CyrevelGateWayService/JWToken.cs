// Stand-in for CyrevelGateWayService.General.Encryption.JWToken of an outside gateway library
// that is not available here: reads a claim from the bearer token of an Authorization header.
using System.IdentityModel.Tokens.Jwt;
using System.Linq;

namespace CyrevelGateWayService.General.Encryption
{
    public static class JWToken
    {
        public static string GetPayload(string authorization, string claim)
        {
            var token = authorization?.Replace("Bearer ", "").Trim();
            if (string.IsNullOrEmpty(token))
                return null;
            return new JwtSecurityTokenHandler().ReadJwtToken(token).Claims.FirstOrDefault(c => c.Type == claim)?.Value;
        }
    }
}
