namespace DaldaRel.Repository
{
    /// <summary>
    /// Fragments that ReportsRepository builds its report SQL from.
    /// </summary>
    public static class Constants
    {
        public static string EMPTY() => "";
        public static string SELECT_ALL() => "SELECT * FROM ";
        public static string SELECT() => "SELECT ";
        public static string COMMA() => ",";
        public static string FROM() => " FROM ";
        public static string AT() => "@";
        public static string ONE() => "1";

        public static string EQ_OP() => " = @";
        public static string GT_OP() => " > @";
        public static string GTE_OP() => " >= @";
        public static string LT_OP() => " < @";
        public static string LTE_OP() => " <= @";
        public static string BTW_OP() => " BETWEEN @";
        public static string BTW_AND() => " AND @";
        public static string IN_OP() => " IN (";
        public static string IN_SEPARATOR() => ",";
        public static string IN_OP_CLOSE() => ")";
        public static string WHERE_CLAUSE() => " WHERE ";
        public static string AND() => " AND ";

        // The supervisor condition, after the filter conditions or after a WHERE that holds none.
        public static string WHERE_CLAUSE_WHITESPACE() => " WHERE 1 = 1";
        public static string SUPERVOSIRY_STR_PH() => " AND SupervisorId = " + SUPERVOSIRY_PARAM();
        public static string SUPERVOSIRY_PARAM() => "@SupervisorId";

        /// <summary>
        /// Open upper bound of a text range: sorts after any date text such as 1400/01/01.
        /// </summary>
        public static string MAX_STRING() => "9999/99/99";

        // A function's argument list; an all-integer IN list goes in as one text argument, N'1,2,3'.
        public static string PARENTHESIS_OPEN() => "(";
        public static string COMMA_WHITESPACE() => ", ";
        public static string PARENTHESIS_CLOSE() => ")";
        public static string IN_LIST_OPEN() => "N'";
        public static string IN_LIST_CLOSE() => "'";
        public static string NULL_ARGUMENT() => "NULL";

        // Columns of chart result sets.
        public static string CHART_SET_ID() => "SetId";
        public static string DATA_SET_TITLE() => "SetTitle";
        public static string LABEL() => "Label";
        public static string VALUE() => "Value";
        public static string COMMON_SET_NAME() => "\0common";
    }
}
