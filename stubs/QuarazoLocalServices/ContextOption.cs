// Stand-in for QuarazoLocalServices.Helper.ContextOption, an outside helper library that is not
// available here. It only normalizes the configured SQL Server connection string.
using Microsoft.Data.SqlClient;

namespace QuarazoLocalServices.Helper
{
    public static class ContextOption
    {
        public static string GetOptions(string connectionString)
        {
            return new SqlConnectionStringBuilder(connectionString).ConnectionString;
        }
    }
}
