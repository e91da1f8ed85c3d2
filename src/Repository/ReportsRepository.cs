/*
 * Builds parameterised SQL for one report item from its database object name, headers, parts and
 * the caller's filters, runs it on the context's database connection, and returns the results in
 * the public collections. Make picks one of two query shapes. For view reports it selects columns
 * from the object and appends WHERE conditions; otherwise it calls the object with an argument
 * list built from the report group's filters. Table items are read row by row through getData,
 * while chart items go through getDataForChart, which groups values and labels by data set. When
 * the item has parts, a second query runs on the same connection, which the main query leaves
 * open, and its first row is split into top and bottom values.
 */
using DaldaRel.Data.Models.Contexts;
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Linq.Expressions;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using System.Data;
using System.Data.Common;
using Newtonsoft.Json.Linq;
using DaldaRel.Data.Models.Entities;
using DaldaRel.Data.Models.DTO;

namespace DaldaRel.Repository
{
    /// <summary>
    /// Serves as both query runner and result holder: Make returns a new instance filled with
    /// results, and getDataForChart uses another instance only to carry its three collections back
    /// to Make.
    /// </summary>
    public class ReportsRepository
    {
        public int ReportItemId { get; set; }

        /// <summary>
        /// Main results: one list of column values per row for table items, or one list of values
        /// per data set for chart items. Stays null when the item has no database object name.
        /// </summary>
        public ICollection<List<object>> Data;
        /// <summary>
        /// Values of parts typed top, in part order, taken from the first row of the parts query;
        /// null unless that query returns a row.
        /// </summary>
        public ICollection<object> TopData;
        /// <summary>
        /// Values of parts typed bottom, filled the same way as TopData.
        /// </summary>
        public ICollection<object> BottomData;
        /// <summary>
        /// Chart labels, one list per data set, or a single list of header titles when the item
        /// type has static labels.
        /// </summary>
        public ICollection<List<string>> Labels;
        /// <summary>
        /// Chart data set titles, aligned with Data and Labels when the chart has named sets, and
        /// empty when it has only the common set.
        /// </summary>
        public ICollection<string> SetsTitle;

        /// <summary>
        /// Nothing runs for the main query when DbObjectName is null or empty, leaving Data null,
        /// but the parts query still runs when the item has parts.
        /// </summary>
        public static ReportsRepository Make(ReportItem reportItem, List<ReportQueryFilter> reportQueryFilters, AdminContext context, int supervisorId)
        {
            var reportData = new ReportsRepository();
            reportData.ReportItemId = reportItem.Id;

            bool hasParts = reportItem.HasParts();
            if (reportItem.DbObjectName != null && reportItem.DbObjectName.Length > 0)
            {
                if (reportItem.IsViewReport())
                {
                    if (!reportItem.ReportItemType.Name.Equals(ReportItemType.TYPE_CHART))
                    {
                        // The column list comes from the item's headers sorted by Order, and with
                        // no headers every column is selected. For example, headers Name with
                        // order 2 and Id with order 1 select Id then Name, joined with the COMMA
                        // constant.
                        var headers = reportItem.ReportItemHeaders
                                    .OrderBy(c => c.Order)
                                    .Select(c => c.ReportHeader.Name);
                        var query = Constants.EMPTY();
                        if (headers == null || headers.Count() == 0)
                            query += Constants.SELECT_ALL();
                        else
                            query += Constants.SELECT() + string.Join(Constants.COMMA(), headers) + Constants.FROM();
                        query += reportItem.DbObjectName;

                        // In the view path, request filters become WHERE conditions, and the
                        // returned list holds the parameters those conditions refer to.
                        var parameters = makeReportFilteringQuery(reportQueryFilters, ref query);

                        // The supervisor condition is appended after any filter conditions. WHERE
                        // is added here only when filtering produced no conditions.
                        if (reportItem.HasSupervisory && supervisorId > 0)
                        {
                            SqlParameter supervisoryParam = new SqlParameter();
                            supervisoryParam.ParameterName = Constants.SUPERVOSIRY_PARAM();
                            supervisoryParam.Direction = ParameterDirection.Input;
                            supervisoryParam.Value = supervisorId;
                            if (!query.Contains(Constants.WHERE_CLAUSE()))
                            {
                                query += Constants.WHERE_CLAUSE_WHITESPACE();
                            }
                            query += Constants.SUPERVOSIRY_STR_PH();
                            parameters.Add(supervisoryParam);
                        }

                        // Passing !hasParts as shouldCloseConnection keeps the connection open
                        // when the parts query still has to run.
                        reportData.Data = getData(context, query, !hasParts, parameters.ToArray());
                    }
                    else if (reportItem.ReportItemType.Name.Equals(ReportItemType.TYPE_CHART))
                    {
                        // Chart queries always select every column, because getDataForChart finds
                        // its set id, title, label and value columns by name.
                        var query = Constants.SELECT_ALL() + reportItem.DbObjectName;
                        var parameters = makeReportFilteringQuery(reportQueryFilters, ref query);

                        if (reportItem.HasSupervisory && supervisorId > 0)
                        {
                            SqlParameter supervisoryParam = new SqlParameter();
                            supervisoryParam.ParameterName = Constants.SUPERVOSIRY_PARAM();
                            supervisoryParam.Direction = ParameterDirection.Input;
                            supervisoryParam.Value = supervisorId;
                            if (!query.Contains(Constants.WHERE_CLAUSE()))
                            {
                                query += Constants.WHERE_CLAUSE_WHITESPACE();
                            }
                            query += Constants.SUPERVOSIRY_STR_PH();
                            parameters.Add(supervisoryParam);
                        }

                        var data = getDataForChart(context, query, !hasParts, parameters.ToArray());
                        reportData.Data = data.Data;
                        reportData.SetsTitle = data.SetsTitle;

                        // With static labels, the labels read by the query are dropped and
                        // replaced by a single list of the header titles sorted by Order.
                        if (!reportItem.ReportItemType.HasStaticLabels)
                        {
                            reportData.Labels = data.Labels;
                        }
                        else
                        {
                            reportData.Labels = new List<List<string>>();
                            reportData.Labels.Add(
                                reportItem.ReportItemHeaders
                                .OrderBy(c => c.Order)
                                .Select(c => c.ReportHeader.Title).ToList()
                            );
                        }
                    }
                }
                else
                {

                    // Non-view path: the object is called with positional arguments built from the
                    // report group's filters, so argument order follows the group filters' Order,
                    // not the order of the request filters.
                    if (!reportItem.ReportItemType.Name.Equals(ReportItemType.TYPE_CHART))
                    {
                        var headers = reportItem.ReportItemHeaders
                                    .OrderBy(c => c.Order)
                                    .Select(c => c.ReportHeader.Name);
                        var query = Constants.EMPTY();
                        if (headers == null || headers.Count() == 0)
                            query += Constants.SELECT_ALL();
                        else
                            query += Constants.SELECT() + string.Join(Constants.COMMA(), headers) + Constants.FROM();
                        query += reportItem.DbObjectName;

                        // This overload adds the supervisor argument itself, so no separate
                        // supervisor step follows here.
                        var parameters = makeReportFilteringQuery(reportItem, reportQueryFilters, ref query, supervisorId);

                        reportData.Data = getData(context, query, !hasParts, parameters.ToArray());
                    }
                    else if (reportItem.ReportItemType.Name.Equals(ReportItemType.TYPE_CHART))
                    {
                        // Same chart handling as the view branch, except that filters become call
                        // arguments instead of WHERE conditions.
                        var query = Constants.SELECT_ALL() + reportItem.DbObjectName;
                        var parameters = makeReportFilteringQuery(reportItem, reportQueryFilters, ref query, supervisorId);

                        var data = getDataForChart(context, query, !hasParts, parameters.ToArray());
                        reportData.Data = data.Data;
                        reportData.SetsTitle = data.SetsTitle;

                        if (!reportItem.ReportItemType.HasStaticLabels)
                        {
                            reportData.Labels = data.Labels;
                        }
                        else
                        {
                            reportData.Labels = new List<List<string>>();
                            reportData.Labels.Add(
                                reportItem.ReportItemHeaders
                                .OrderBy(c => c.Order)
                                .Select(c => c.ReportHeader.Title).ToList()
                            );
                        }
                    }
                }
            }


            // The parts query reads from PartsDbObjectName with one column per part in part Order,
            // so result column index belongs to reportParts[index].
            if (hasParts)
            {
                List<ReportPart> reportParts = reportItem.ReportParts.OrderBy(c => c.Order).ToList();
                if (reportParts != null && reportParts.Count > 0)
                {
                    var headers = reportParts.Select(c => c.ReportHeader.Name).ToList();
                    var partsQuery = Constants.EMPTY();
                    if (headers == null || headers.Count() == 0)
                        partsQuery += Constants.SELECT_ALL();
                    else
                        partsQuery += Constants.SELECT() + string.Join(Constants.COMMA(), headers) + Constants.FROM();
                    partsQuery += reportItem.PartsDbObjectName;

                    var parameters = new List<SqlParameter>();
                    // Parts use the same filtering as the main query: WHERE conditions for view
                    // reports, or the group filter argument list otherwise.
                    if (reportItem.IsViewReport())
                    {
                        parameters = makeReportFilteringQuery(reportQueryFilters, ref partsQuery);
                        if (reportItem.HasSupervisory && supervisorId > 0)
                        {
                            SqlParameter supervisoryParam = new SqlParameter();
                            supervisoryParam.ParameterName = Constants.SUPERVOSIRY_PARAM();
                            supervisoryParam.Direction = ParameterDirection.Input;
                            supervisoryParam.Value = supervisorId;
                            if (!partsQuery.Contains(Constants.WHERE_CLAUSE()))
                            {
                                partsQuery += Constants.WHERE_CLAUSE_WHITESPACE();
                            }
                            partsQuery += Constants.SUPERVOSIRY_STR_PH();
                            parameters.Add(supervisoryParam);
                        }
                    }
                    else
                        parameters = makeReportFilteringQuery(reportItem, reportQueryFilters, ref partsQuery, supervisorId);

                    // This overload always closes the connection, ending the connection use that
                    // the main query left open.
                    var partData = getData(context, partsQuery, parameters.ToArray());

                    if (partData != null && partData.Count > 0)
                    {
                        reportData.TopData = new List<object>();
                        reportData.BottomData = new List<object>();

                        // Only the first row is used. Parts whose Type is neither top nor bottom
                        // are skipped, so for parts typed top, bottom, top the first and third
                        // values go to TopData and the second to BottomData.
                        List<object> data = partData[0];
                        for (int index = 0; index < reportParts.Count; index++)
                        {

                            if (reportParts[index].Type == ReportPart.TypeTop)
                            {
                                reportData.TopData.Add(data[index]);

                            }
                            else if (reportParts[index].Type == ReportPart.TypeBottom)
                            {
                                reportData.BottomData.Add(data[index]);
                            }
                        }
                    }
                }
            }

            return reportData;
        }

        /// <summary>
        /// Turns request filters into conditions joined by the AND constant after the WHERE
        /// constant and returns their parameters. Each key must pass isRegularIdentifier before it
        /// is written into the SQL text, otherwise ArgumentException is thrown. An empty filter
        /// list leaves query unchanged and returns an empty list, and operators without a case are
        /// skipped.
        /// </summary>
        private static List<SqlParameter> makeReportFilteringQuery(List<ReportQueryFilter> reportQueryFilters, ref string query)
        {
            List<SqlParameter> parameters = new List<SqlParameter>();


            if (reportQueryFilters.Any())
            {
                List<string> queryConditions = new List<string>();
                foreach (ReportQueryFilter reportQueryFilter in reportQueryFilters)
                {
                    if (!isRegularIdentifier(reportQueryFilter.Key))
                        throw new ArgumentException("Invalid filter key: " + reportQueryFilter.Key);

                    SqlParameter parameter = new SqlParameter();
                    parameter.ParameterName = Constants.AT() + reportQueryFilter.Key;
                    parameter.Direction = ParameterDirection.Input;
                    switch (reportQueryFilter.Operator)
                    {
                        case ReportQueryFilter.QueryOperator.EQ:
                            queryConditions.Add(reportQueryFilter.Key + Constants.EQ_OP() + reportQueryFilter.Key);
                            parameter.Value = reportQueryFilter.Value;
                            break;
                        case ReportQueryFilter.QueryOperator.GT:
                            queryConditions.Add(reportQueryFilter.Key + Constants.GT_OP() + reportQueryFilter.Key);
                            parameter.Value = reportQueryFilter.Value;
                            break;
                        case ReportQueryFilter.QueryOperator.GTE:
                            queryConditions.Add(reportQueryFilter.Key + Constants.GTE_OP() + reportQueryFilter.Key);
                            parameter.Value = reportQueryFilter.Value;
                            break;
                        case ReportQueryFilter.QueryOperator.LT:
                            queryConditions.Add(reportQueryFilter.Key + Constants.LT_OP() + reportQueryFilter.Key);
                            parameter.Value = reportQueryFilter.Value;
                            break;
                        case ReportQueryFilter.QueryOperator.LTE:
                            queryConditions.Add(reportQueryFilter.Key + Constants.LTE_OP() + reportQueryFilter.Key);
                            parameter.Value = reportQueryFilter.Value;
                            break;
                        // LIKE matches by prefix: a value of "Ab" becomes the parameter "Ab%", and
                        // a null value becomes just "%".
                        case ReportQueryFilter.QueryOperator.LIKE:
                            queryConditions.Add(reportQueryFilter.Key + " LIKE " + Constants.AT() + reportQueryFilter.Key);
                            parameter.Value = reportQueryFilter.Value?.ToString() + "%";
                            break;
                        // Value must be a JArray of JValue elements, or the casts throw. An array
                        // with fewer than two elements adds no condition and no parameter. A null
                        // lower bound becomes the EMPTY constant when the upper bound is a string
                        // and 0 otherwise. A null upper bound becomes MAX_STRING or int.MaxValue,
                        // chosen by the lower bound's type, so [18, null] gives 18 and
                        // int.MaxValue.
                        case ReportQueryFilter.QueryOperator.BTW:
                            if (((JArray)reportQueryFilter.Value).Count < 2)
                                continue;

                            queryConditions.Add(reportQueryFilter.Key + Constants.BTW_OP() + reportQueryFilter.Key + Constants.BTW_AND() + reportQueryFilter.Key + Constants.ONE());
                            parameter.Value = ((JValue)((JArray)reportQueryFilter.Value)[0]).Value;
                            if (parameter.Value == null)
                                if (((JValue)((JArray)reportQueryFilter.Value)[1]).Value is string)
                                    parameter.Value = Constants.EMPTY();
                                else
                                    parameter.Value = 0;
                            // The lower-bound parameter is added here. The upper-bound one, named
                            // with the ONE suffix, is added by the shared step after the switch.
                            parameters.Add(parameter);
                            parameter = new SqlParameter();
                            parameter.ParameterName = Constants.AT() + reportQueryFilter.Key + Constants.ONE();
                            parameter.Direction = ParameterDirection.Input;
                            parameter.Value = ((JValue)((JArray)reportQueryFilter.Value)[1]).Value;
                            if (parameter.Value == null)
                                if (((JValue)((JArray)reportQueryFilter.Value)[0]).Value is string)
                                    parameter.Value = Constants.MAX_STRING();
                                else
                                    parameter.Value = int.MaxValue;
                            break;
                        // An all-integer array is written inline into the SQL, joined with
                        // IN_SEPARATOR. Any other array gets one parameter per element named
                        // key_0, key_1 and so on, each holding the element's text. For example,
                        // key Code with ["a", "b"] gives Code_0 and Code_1 after the AT prefix. An
                        // empty array adds no condition.
                        case ReportQueryFilter.QueryOperator.IN:
                            var array = (JArray)reportQueryFilter.Value;
                            if (array.Any())
                            {
                                if (array.All(c => c.Type == JTokenType.Integer))
                                    queryConditions.Add(reportQueryFilter.Key + Constants.IN_OP() + string.Join(Constants.IN_SEPARATOR(), array) + Constants.IN_OP_CLOSE());
                                else
                                {
                                    var inParameterNames = new List<string>();
                                    for (int index = 0; index < array.Count; index++)
                                    {
                                        SqlParameter inParam = new SqlParameter();
                                        inParam.ParameterName = Constants.AT() + reportQueryFilter.Key + "_" + index;
                                        inParam.Direction = ParameterDirection.Input;
                                        inParam.Value = array[index].ToString();
                                        parameters.Add(inParam);
                                        inParameterNames.Add(inParam.ParameterName);
                                    }
                                    queryConditions.Add(reportQueryFilter.Key + " IN (" + string.Join(", ", inParameterNames) + ")");
                                }
                            }
                            // continue skips the shared add after the switch, because this case
                            // has already added any parameters it needs.
                            continue;
                        default:
                            continue;
                    }
                    parameters.Add(parameter);
                }
                // WHERE is appended only when at least one condition was produced. The supervisor
                // step in Make adds WHERE itself when the query has none.
                if (queryConditions.Any())
                    query += Constants.WHERE_CLAUSE() + string.Join(Constants.AND(), queryConditions);
            }


            return parameters;
        }

        /// <summary>
        /// Accepts a name that starts with a letter or underscore and continues with letters,
        /// digits, underscore, @, # or $. For example, order_date and _x1 pass, while 1st, an empty
        /// name and a name containing a space or a quote fail.
        /// </summary>
        private static bool isRegularIdentifier(string name)
        {
            if (string.IsNullOrEmpty(name) || !(char.IsLetter(name[0]) || name[0] == '_'))
                return false;
            return name.All(c => char.IsLetterOrDigit(c) || c == '_' || c == '@' || c == '#' || c == '$');
        }

        /// <summary>
        /// Builds the argument list for calling the object, with one entry per report group filter
        /// in Order. Each entry takes the request filter whose Key equals the group filter's Name,
        /// or else a new filter with the group's name and operator and no value. Request filters
        /// that match no group filter are dropped, and Find takes the first one when several share
        /// a key. With no group filters, query is left unchanged and no supervisor argument is
        /// added.
        /// </summary>
        private static List<SqlParameter> makeReportFilteringQuery(ReportItem reportItem, List<ReportQueryFilter> reportQueryFilters, ref string query, int supervisorId)
        {

            List<SqlParameter> parameters = new List<SqlParameter>();

            var reportFilters = reportItem.ReportGroup.ReportGroupFilters.OrderBy(c => c.Order).Select(c => new ReportGroupFilterDTO(c))
                .Select(reportGroupFilter =>
                {
                    var queryFilter = new ReportQueryFilter();
                    var filter = reportQueryFilters.Find(c => c.Key.Equals(reportGroupFilter.Name));
                    if (filter != null)
                        queryFilter = filter;
                    else
                    {
                        queryFilter.Key = reportGroupFilter.Name;
                        queryFilter.Operator = reportGroupFilter.Operator;
                    }

                    return queryFilter;

                }).ToList();

            if (reportFilters.Any())
            {
                List<string> queryConditions = new List<string>();
                foreach (ReportQueryFilter reportQueryFilter in reportFilters)
                {
                    SqlParameter parameter = new SqlParameter();
                    parameter.ParameterName = Constants.AT() + reportQueryFilter.Key;
                    parameter.Direction = ParameterDirection.Input;
                    switch (reportQueryFilter.Operator)
                    {
                        // Every scalar operator gives the same argument, a reference to the key's
                        // parameter, so the operator plays no part in the SQL here. A missing
                        // value is sent as DBNull, so a group filter the request did not set
                        // passes NULL.
                        case ReportQueryFilter.QueryOperator.EQ:
                        case ReportQueryFilter.QueryOperator.GT:
                        case ReportQueryFilter.QueryOperator.LT:
                        case ReportQueryFilter.QueryOperator.LIKE:
                        case ReportQueryFilter.QueryOperator.GTE:
                        case ReportQueryFilter.QueryOperator.LTE:
                            queryConditions.Add(Constants.AT() + reportQueryFilter.Key);
                            if (reportQueryFilter.Value == null)
                                parameter.Value = DBNull.Value;
                            else
                                parameter.Value = reportQueryFilter.Value;
                            break;
                        // Always adds two arguments and two parameters, the key and the key with
                        // the ONE suffix. A missing or empty array sends NULL for both. With one
                        // element, that element becomes the lower bound. A new parameter's Value
                        // starts null, so the upper bound is always widened to MAX_STRING or
                        // int.MaxValue by the element's type; [5] gives 5 and int.MaxValue.
                        case ReportQueryFilter.QueryOperator.BTW:
                            var varr = (JArray)reportQueryFilter.Value;
                            queryConditions.Add(Constants.AT() + reportQueryFilter.Key);
                            queryConditions.Add(Constants.AT() + reportQueryFilter.Key + Constants.ONE());

                            if (varr == null || varr.Count < 1)
                            {
                                parameter.Value = DBNull.Value;
                                parameters.Add(parameter);
                                parameter = new SqlParameter();
                                parameter.ParameterName = Constants.AT() + reportQueryFilter.Key + Constants.ONE();
                                parameter.Direction = ParameterDirection.Input;
                                parameter.Value = DBNull.Value;
                            }
                            else if (varr.Count == 1)
                            {
                                parameter.Value = ((JValue)varr[0]).Value;
                                parameters.Add(parameter);
                                parameter = new SqlParameter();
                                parameter.ParameterName = Constants.AT() + reportQueryFilter.Key + Constants.ONE();
                                parameter.Direction = ParameterDirection.Input;
                                if (parameter.Value == null)
                                    if (((JValue)varr[0]).Value is string)
                                        parameter.Value = Constants.MAX_STRING();
                                    else
                                        parameter.Value = int.MaxValue;
                            }
                            else
                            {
                                // Only the first two elements are used. A null lower bound becomes
                                // DBNull when the upper bound is a string and 0 otherwise. A null
                                // upper bound becomes MAX_STRING or int.MaxValue, chosen by the
                                // lower bound's type.
                                parameter.Value = ((JValue)varr[0]).Value;
                                if (parameter.Value == null)
                                    if (((JValue)varr[1]).Value is string) // Assumption: Both array members have same type
                                        parameter.Value = DBNull.Value;
                                    else
                                        parameter.Value = 0;
                                parameters.Add(parameter);
                                parameter = new SqlParameter();
                                parameter.ParameterName = Constants.AT() + reportQueryFilter.Key + Constants.ONE();
                                parameter.Direction = ParameterDirection.Input;
                                parameter.Value = ((JValue)varr[1]).Value;
                                if (parameter.Value == null)
                                    if (((JValue)varr[0]).Value is string)
                                        parameter.Value = Constants.MAX_STRING();
                                    else
                                        parameter.Value = int.MaxValue;
                            }
                            break;
                        case ReportQueryFilter.QueryOperator.IN:
                            var array = (JArray)reportQueryFilter.Value;
                            if (array != null && array.Any())
                            {
                                // An all-integer IN list is written inline as one text argument, so
                                // no parameter is added for it.
                                if (array.All(c => c.Type == JTokenType.Integer))
                                    queryConditions.Add(Constants.IN_LIST_OPEN() + string.Join(Constants.IN_SEPARATOR(), array) + Constants.IN_LIST_CLOSE());
                                else
                                {
                                    // A non-integer list is passed as one parameter holding the
                                    // elements' text joined with the COMMA constant. Here break,
                                    // not continue, lets the shared add after the switch register
                                    // that parameter.
                                    queryConditions.Add(Constants.AT() + reportQueryFilter.Key);
                                    parameter.Value = string.Join(Constants.COMMA(), array);
                                    break;
                                }
                            }
                            else
                            {
                                // A missing or empty list passes the NULL_ARGUMENT constant and
                                // adds no parameter.
                                queryConditions.Add(Constants.NULL_ARGUMENT());
                            }
                            continue;
                        default:
                            continue;
                    }
                    parameters.Add(parameter);
                }

                // The supervisor argument comes last, after every filter argument. It is added
                // whenever the item is supervisory, including when supervisorId is 0.
                if (reportItem.HasSupervisory)
                {
                    SqlParameter supervisoryParam = new SqlParameter();
                    supervisoryParam.ParameterName = Constants.SUPERVOSIRY_PARAM();
                    supervisoryParam.Direction = ParameterDirection.Input;
                    supervisoryParam.Value = supervisorId;
                    parameters.Add(supervisoryParam);
                    queryConditions.Add(Constants.SUPERVOSIRY_PARAM());
                }

                // The arguments are joined with commas inside parentheses, forming a call on the
                // function named in the query.
                if (queryConditions.Any())
                    query += Constants.PARENTHESIS_OPEN() + string.Join(Constants.COMMA_WHITESPACE(), queryConditions) + Constants.PARENTHESIS_CLOSE();
            }

            return parameters;
        }

        /// <summary>
        /// Overload that always closes the connection afterwards.
        /// </summary>
        private static List<List<object>> getData(AdminContext context, string cmdTxt, params SqlParameter[] sqlParameters)
        {
            return getData(context, cmdTxt, true, sqlParameters);
        }

        /// <summary>
        /// Runs a command on the context's connection and returns every row as a list of column
        /// values in column order. The connection is opened if it is closed, and closed afterwards
        /// only when shouldCloseConnection is true or the command fails.
        /// </summary>
        private static List<List<object>> getData(AdminContext context, string cmdTxt, bool shouldCloseConnection, params SqlParameter[] sqlParameters)
        {

            var dataList = new List<List<object>>();
            var connection = context.Database.GetDbConnection();
            try
            {
                // Only a closed connection is opened, so one left open by an earlier query is
                // reused as it is. A failure to open is logged and rethrown.
                if (connection.State == ConnectionState.Closed)
                    connection.Open();
            }
            catch(Exception e)
            {
                System.Console.WriteLine(e);
                throw;
            }
            using (var command = connection.CreateCommand())
            {
                try
                {
                    command.CommandText = cmdTxt;
                    foreach (SqlParameter sqlParameter in sqlParameters)
                        command.Parameters.Add(sqlParameter);
                    // Each cell is stored as the reader returns it, so NULL cells arrive as DBNull
                    // rather than null. An empty result gives an empty list.
                    using (var result = command.ExecuteReader())
                    {
                        while (result.Read())
                        {
                            var rowElements = new List<object>();
                            for (int i = 0; i < result.FieldCount; i++)
                                rowElements.Add(result[i]);
                            dataList.Add(rowElements);
                        }
                    }
                }
                catch (Exception e)
                {
                    System.Console.WriteLine(e);
                    connection.Close();
                    throw e;
                }
            }
            // Errors while closing are only logged, so the rows already read are still returned.
            try
            {
                if (connection.State == ConnectionState.Open && shouldCloseConnection)
                    connection.Close();
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e);
            }
            return dataList;
        }

        /// <summary>
        /// Overload that always closes the connection afterwards, like the getData overload.
        /// </summary>
        private static ReportsRepository getDataForChart(AdminContext context, string cmdTxt, params SqlParameter[] sqlParameters)
        {
            return getDataForChart(context, cmdTxt, true, sqlParameters);
        }

        /// <summary>
        /// Reads the chart query into data sets, walking each row's columns by name. The
        /// CHART_SET_ID or DATA_SET_TITLE column chooses the current set, and LABEL and VALUE
        /// columns append to that set's lists in labelsMap and dataMap. The current set carries
        /// over between columns and rows, so a set column must come before the label and value
        /// columns it governs. A read failure is logged and rethrown without this method closing
        /// the connection.
        /// </summary>
        private static ReportsRepository getDataForChart(AdminContext context, string cmdTxt, bool shouldCloseConnection, params SqlParameter[] sqlParameters)
        {
            var reportData = new ReportsRepository();
            var dataMap = new Dictionary<string, List<object>>();
            var labelsMap = new Dictionary<string, List<string>>();
            HashSet<string> setsTitle = new HashSet<string>();
            reportData.Data = new List<List<object>>();
            reportData.Labels = new List<List<string>>();
            reportData.SetsTitle = new List<string>();

            var connection = context.Database.GetDbConnection();
            if (connection.State == ConnectionState.Closed)
                connection.Open();
            using (var command = connection.CreateCommand())
            {
                command.CommandText = cmdTxt;
                foreach (SqlParameter sqlParameter in sqlParameters)
                    command.Parameters.Add(sqlParameter);
                using (var result = command.ExecuteReader())
                {
                    try
                    {
                        // Columns read before any set column fall into the COMMON_SET_NAME set.
                        // Starting currentSetId at -1 makes the first set id seen count as a
                        // change.
                        int currentSetId = -1;
                        string currentSetTitle = Constants.COMMON_SET_NAME();
                        while (result.Read())
                        {
                            for (int i = 0; i < result.FieldCount; i++)
                            {
                                var fieldName = result.GetName(i);
                                var fieldValue = result[i];
                                // The set id is unboxed as int, so that column must hold an Int32.
                                // Its text becomes the set title, so set 7 is titled "7".
                                if (fieldName.Equals(Constants.CHART_SET_ID()) && currentSetId != (int)fieldValue)
                                {
                                    currentSetId = (int)fieldValue;
                                    currentSetTitle = currentSetId.ToString() ?? Constants.EMPTY();

                                    setsTitle.Add(currentSetTitle);
                                }
                                else if (fieldName.Equals(Constants.DATA_SET_TITLE()) && !((string)fieldValue).Equals(currentSetTitle))
                                {
                                    // A title column switches sets only when its text differs from
                                    // the current title. The cell is cast to string, so the column
                                    // must hold text.
                                    currentSetTitle = (string)fieldValue;
                                    setsTitle.Add(currentSetTitle);
                                }
                                else if (fieldName.Equals(Constants.LABEL()))
                                {

                                    // Labels are kept per set in reading order and must be text
                                    // because of the string cast.
                                    if (!labelsMap.ContainsKey(currentSetTitle))
                                    {
                                        labelsMap[currentSetTitle] = new List<string>();
                                    }
                                    labelsMap[currentSetTitle].Add((string)fieldValue);
                                }
                                else if (fieldName.Equals(Constants.VALUE()))
                                {
                                    if (!dataMap.ContainsKey(currentSetTitle))
                                    {
                                        dataMap[currentSetTitle] = new List<object>();
                                    }
                                    // A NULL cell is kept as a null value.
                                    if (fieldValue is DBNull)
                                    {
                                        dataMap[currentSetTitle].Add(null);
                                        continue;
                                    }
                                    try
                                    {
                                        // Values are stored as Int32 when they are whole and that
                                        // conversion succeeds. Otherwise the code falls back to
                                        // Int64 for whole numbers or decimal otherwise. For
                                        // example, 3000000000 overflows Int32, converts to decimal
                                        // 3000000000 and Int64 3000000000, the difference is 0,
                                        // and it is stored as a long.
                                        var valueInt32 = Convert.ToInt32(fieldValue);
                                        // The decimal check catches fractions that Convert.ToInt32
                                        // rounds. For example, 2.5 converts to Int32 2 but decimal
                                        // 2.5, so the catch path runs: Int64 gives 2, the
                                        // difference is 0.5, and 2.5 is stored as a decimal.
                                        if (valueInt32 != Convert.ToDecimal(fieldValue))
                                            throw new InvalidCastException();
                                        dataMap[currentSetTitle].Add(valueInt32);

                                    }
                                    catch (Exception)
                                    {
                                        var valueDecimal = Convert.ToDecimal(fieldValue);
                                        try
                                        {
                                            var valueInt64 = Convert.ToInt64(fieldValue);
                                            // Whole values beyond Int32 are kept as long and
                                            // fractional ones as decimal. If the Int64 conversion
                                            // itself fails, the decimal is kept.
                                            if (valueDecimal - valueInt64 == 0)
                                                dataMap[currentSetTitle].Add(valueInt64);
                                            else
                                                dataMap[currentSetTitle].Add(valueDecimal);

                                        }
                                        catch (Exception)
                                        {
                                            dataMap[currentSetTitle].Add(valueDecimal);

                                        }
                                    }
                                }
                            }
                        }
                        // The final current title decides the result shape. A named title returns
                        // every set seen, sorted with the default string comparer, with Data and
                        // Labels in the same order and an empty label list for a set without
                        // labels; set ids 2 and 10 come back as "10" then "2". Otherwise only the
                        // common set is returned, and SetsTitle stays empty.
                        if (!currentSetTitle.Equals(Constants.COMMON_SET_NAME()))
                        {
                            var setsTitles = setsTitle.OrderBy(c => c).ToList();
                            reportData.SetsTitle = setsTitles;
                            setsTitles.ForEach(c =>
                            {
                                reportData.Data.Add(dataMap[c]);
                                reportData.Labels.Add(labelsMap.GetValueOrDefault(c, new List<string>()));
                            });
                        }
                        else
                        {
                            // Each map is read only when it has entries, so a chart with no rows
                            // returns empty Data and Labels.
                            if (dataMap.Count > 0)
                                reportData.Data.Add(dataMap[Constants.COMMON_SET_NAME()]);
                            if (labelsMap.Count > 0)
                                reportData.Labels.Add(labelsMap[Constants.COMMON_SET_NAME()]);
                        }


                    }
                    catch (Exception e)
                    {
                        System.Console.WriteLine(e);
                        throw;
                    }
                }
            }
            // As in getData, the connection stays open when the caller passes false, so a
            // following parts query can reuse it.
            if (connection.State == ConnectionState.Open && shouldCloseConnection)
                connection.Close();
            return reportData;
        }
    }
}
