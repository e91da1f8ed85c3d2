using System;
using System.Collections.Generic;
using System.Data;
using DaldaRel.Data;
using DaldaRel.Data.Models.Contexts;
using DaldaRel.Data.Models.DTO;
using DaldaRel.Data.Models.Entities;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;

namespace DaldaRel.Repository
{
    public static class ActionsRepository
    {
        /// <summary>
        /// Runs the action's stored procedure for one report row and returns its message, the
        /// first column of its first row. Every value goes in as a parameter: @Id, the ids that
        /// NeededIdFlag asks for, and one parameter per input.
        /// </summary>
        public static string Execute(ReportAction action, int id, List<ActionInputPair> inputs, User user, AdminContext context)
        {
            var connection = context.Database.GetDbConnection();
            var opened = connection.State == ConnectionState.Closed;
            if (opened)
                connection.Open();
            try
            {
                using var command = connection.CreateCommand();
                command.CommandText = action.DbObjectName;
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Add(new SqlParameter("@Id", id));
                // The portal's id of the user, as the ERP records who acted.
                if ((action.NeededIdFlag & ReportAction.NeedPortalIdFlag) != 0)
                    command.Parameters.Add(new SqlParameter("@PortalId", user.Id));
                if ((action.NeededIdFlag & ReportAction.NeedSupervisorIdFlag) != 0)
                    command.Parameters.Add(new SqlParameter("@SupervisorId", user.SupervisorId));
                if ((action.NeededIdFlag & ReportAction.NeedUserIdFlag) != 0)
                    command.Parameters.Add(new SqlParameter("@UserId", user.Id));
                foreach (var input in inputs ?? new List<ActionInputPair>())
                    command.Parameters.Add(new SqlParameter("@" + input.Key, ConvertValue(input) ?? DBNull.Value));
                return command.ExecuteScalar()?.ToString();
            }
            finally
            {
                if (opened)
                    connection.Close();
            }
        }

        private static object ConvertValue(ActionInputPair input)
        {
            if (input.Value == null || input.Value.ToString() == "")
                return null;
            switch (input.Type)
            {
                case ActionInputTypesSeeder.Items.Number:
                    return Convert.ToDecimal(input.Value);
                case ActionInputTypesSeeder.Items.CheckBox:
                    return Convert.ToBoolean(input.Value);
                default:
                    return input.Value.ToString();
            }
        }
    }
}
