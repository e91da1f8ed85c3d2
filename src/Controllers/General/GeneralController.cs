/*
 * Handles a POST to PublicInformation: once the GeneralAuthenticator filter has run, a valid
 * MnpLimitation body goes through AuthenticationRepository, which turns the text into a record and
 * saves it with the caller's id. The outcome is returned as an IsSuccess flag.
 */
using DaldaRel.Data.Models.Contexts;
using DaldaRel.Data.Models.Repository.General;
using DaldaRel.Utilities.Log;
using DaldaRel.Utilities.Services.AuthenticationOperatorsApi;
using CyrevelGateWayService.Controllers.Api;
using CyrevelGateWayService.General.Encryption;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using System;
using System.IdentityModel.Tokens.Jwt;
using System.Security.Claims;
using System.Threading.Tasks;

namespace DaldaRel.Controllers.General
{
    public partial class GeneralController : ApiController
    {
        #region Send
        [HttpPost]
        [Route("PublicInformation")]
        [ServiceFilter(typeof(GeneralAuthenticator))]
        public async Task<IActionResult> PublicInformation([FromBody] Data.Models.DTO.General.Authentication.PublicInformationMessageCommand command,
            [FromServices] AdminContext adminContext, [FromHeader] string authorization)
        {
            // A null body or failed validation, such as a missing PublicInformation, yields 400
            // without touching the repository.
            if (ModelState.IsValid && command != null)
            {
                // This value is stored as the record's UserAccountId by UpdateMnpInformation.
                var jwtUserId = JWToken.GetPayload(authorization, "userId");

                // Starts false, so a RefList command still gets 200 with IsSuccess false.
                var result = new { IsSuccess = false };
                if (command.PublicInformationType == Data.Models.DTO.General.Authentication.PublicInformationType.MnpLimitation)
                {
                    var repository = new AuthenticationRepository(adminContext);
                    var information = await repository.GetMnpPublicInformation(command.PublicInformation);
                    result = new { IsSuccess = await repository.UpdateMnpInformation(information, jwtUserId) };
                }

                return Ok(result);
            }
            return BadRequest();
        }
        #endregion
    }
}
