/*
 * Overwrites the stored MNP limitation record with new values and the editing user, and reports
 * success as a bool.
 */
using DaldaRel.Data.Models.Contexts;
using DaldaRel.Data.Models.DTO.General.Authentication;
using DaldaRel.Data.Models.Entities.Authentication;
using DaldaRel.Utilities.Log;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace DaldaRel.Data.Models.Repository.General
{
    public partial class AuthenticationRepository
    {
        #region SET
        public async Task<bool> UpdateMnpInformation(TimeBoundData information, string userId)
        {
            var result = false;
            // Only the first row of this type is edited; if none exists, nothing is inserted and
            // false is returned.
            var mnpLimitationData = adminContext.TimeBoundData.Where(d => d.DataType == (byte)TimeBoundDataType.MnpLimitation).FirstOrDefault();
            if (mnpLimitationData != null)
            {
                mnpLimitationData.Value = information.Value;
                mnpLimitationData.FromDate = information.FromDate;
                mnpLimitationData.ToDate = information.ToDate;
                // InsDate is set to the server's local time of this update, not to a value from
                // the input.
                mnpLimitationData.InsDate = DateTime.Now;
                mnpLimitationData.UserAccountId = userId;
                try
                {
                    var saveResult = await adminContext.SaveChangesAsync();
                    // SaveChangesAsync returns the number of rows written, so zero means nothing
                    // was stored and is logged.
                    if (saveResult > 0)
                        result = true;
                    else Log.Write("UpdateMnpInformation not Saved");
                }
                catch (Exception ex)
                {
                    // Errors are logged as JSON and swallowed, so callers only see false.
                    Log.Write($"UpdateMnpInformation : {JsonConvert.SerializeObject(ex)}");
                }

            }

            return result;
        }
        #endregion
    }
}
