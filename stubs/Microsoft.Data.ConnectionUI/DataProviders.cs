// Stand-in for the Data Connection dialog library (Microsoft.Data.ConnectionUI): the display names
// of the data providers and data sources the connection string screens list.
namespace Microsoft.Data.ConnectionUI.DataProvider
{
    /// <summary>
    /// The library reaches each provider as a DataProvider object through a static property of
    /// DataProvider, not as a static class. This stub keeps only each display name, as fixed text.
    /// </summary>
    public static class SqlDataProvider
    {
        public static string DisplayName
        {
            get { return ".NET Framework Data Provider for SQL Server"; }
        }
    }

    public static class OracleDataProvider
    {
        public static string DisplayName
        {
            get { return ".NET Framework Data Provider for Oracle"; }
        }
    }

    public static class OleDBDataProvider
    {
        public static string DisplayName
        {
            get { return ".NET Framework Data Provider for OLE DB"; }
        }
    }

    public static class OdbcDataProvider
    {
        public static string DisplayName
        {
            get { return ".NET Framework Data Provider for ODBC"; }
        }
    }
}

namespace Microsoft.Data.ConnectionUI.DataSource
{
    public static class SqlDataSource
    {
        public static string DisplayName
        {
            get { return "Microsoft SQL Server"; }
        }
    }

    public static class SqlFileDataSource
    {
        public static string DisplayName
        {
            get { return "Microsoft SQL Server Database File"; }
        }
    }

    public static class OracleDataSource
    {
        public static string DisplayName
        {
            get { return "Oracle Database"; }
        }
    }

    public static class AccessDataSource
    {
        public static string DisplayName
        {
            get { return "Microsoft Access Database File"; }
        }
    }

    public static class OdbcDataSource
    {
        public static string DisplayName
        {
            get { return "Microsoft ODBC Data Source"; }
        }
    }
}

namespace Microsoft.Data.ConnectionUI.SqlCe
{
    public static class SqlCeDataProvider
    {
        public static string DisplayName
        {
            get { return ".NET Framework Data Provider for Microsoft SQL Server Compact"; }
        }
    }

    public static class SqlCeDataSource
    {
        public static string DisplayName
        {
            get { return "Microsoft SQL Server Compact"; }
        }
    }
}
