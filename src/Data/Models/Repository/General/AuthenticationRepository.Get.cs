/*
 * Turns a JSON public-information text into a TimeBoundData through Newtonsoft.Json and returns it
 * as an already finished task.
 */
using System.Threading.Tasks;
using DaldaRel.Data.Models.Contexts;
using DaldaRel.Data.Models.Entities.Authentication;
using Newtonsoft.Json;

namespace DaldaRel.Data.Models.Repository.General
{
    public partial class AuthenticationRepository
    {
        private readonly AdminContext adminContext;

        public AuthenticationRepository(AdminContext adminContext)
        {
            this.adminContext = adminContext;
        }

        #region GET
        /// <summary>
        /// Reads the command's PublicInformation JSON, e.g. {"Value":"5","FromDate":"2021-01-01","ToDate":"2021-02-01"}.
        /// </summary>
        public Task<TimeBoundData> GetMnpPublicInformation(string publicInformation)
        {
            // No database access happens here. Properties missing from the JSON keep their
            // defaults, so a missing ToDate stays DateTime.MinValue.
            return Task.FromResult(JsonConvert.DeserializeObject<TimeBoundData>(publicInformation));
        }
        #endregion
    }
}
