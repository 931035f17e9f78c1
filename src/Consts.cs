/*
 * Holds fixed strings, a default small form size and screen resolution tables, shared across the
 * application as constants or static readonly arrays. The connection string templates are
 * composite format strings filled by placeholder index, and the resolution tables are read as
 * width and height pairs that share one index.
 */
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager
{
    /// <summary>
    /// This class contains all constants that are uncommon and used by specific class.
    /// </summary>
    public static class Consts
    {
        /// <summary>
        /// {0} takes the path of the Access database file.
        /// </summary>
        public const string ACCESS_CONNECTION_STRING = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};";
        public const string CONNECTIONS_LOG_FILE_NAME = "Connections.log";
        public const string DEFAULT_EXPORT_DATA_SOURCE_FILE_NAME = "Datasource";
        public const string DEFAULT_GROUP_NAME = "(Default)";
        public const string FORBIDDEN_PASSWORDS_FILE_NAME = "ForbiddenPasswords.pwd";      
        public const string HTML_EXPORT_CONNECTIONS_DESCRIPTOR_ID = "{66079BB7-D174-4E0A-895B-CC9025F52975}";
        public const string IE_FILE_NAME = "iexplore.exe";
        public const string NEW_ACCESS_CONNECTION_FILE_NAME = "Connections.mdb";
        public const string NEW_XML_CONNECTION_FILE_NAME = "Connections.xml";
        public const string NEW_SQLITE_CONNECTION_FILE_NAME = "Connections.db";
        public const string NO_DEFAULT_PLAY_LIST_ID = "3177799C-4367-4EB7-8100-6C725091BD12";
        public const string OLD_CONNECTION_FILE_NAME = "Connections.xml";
        public const string OVERRIDE_FILE_NAME = "Override.cfg";
        public const string PARAMETER_X = "Parameter #";
        public const string RDM_CREDENTIAL_COMMENT = "Added by Remote Desktop Manager";

        public const int SMALL_FORM_DEFAULT_HEIGHT = 266;
        public const int SMALL_FORM_DEFAULT_WIDTH = 292;
        /// <summary>
        /// Here {3} is the timeout and the template has no password placeholder, unlike the native
        /// client and OLE DB variants, where {3} is the password and {4} the timeout.
        /// </summary>
        public const string SQL_SERVER_CONNECTION_STRING = @"Server={0};Database={1};User id={2};Connect Timeout={3};";
        /// <summary>
        /// Trusted templates take only server, database and timeout, so the timeout moves to {2}.
        /// </summary>
        public const string SQL_SERVER_CONNECTION_STRING_TRUSTED = @"Server={0};Database={1};Integrated Security=SSPI;Connect Timeout={2};";
        public const string SQL_SERVER_NATIVE_CLIENT_CONNECTION_STRING = @"Provider=SQLNCLI;Server={0};Database={1};Uid={2}; Pwd={3};Connect Timeout={4};";
        public const string SQL_SERVER_OLE_DB_CONNECTION_STRING = @"Provider=SQLOLEDB;Server={0};Database={1};Uid={2}; Pwd={3};Connect Timeout={4};";
        public const string SQL_SERVER_OLE_DB_CONNECTION_STRING_TRUSTED = @"Provider=SQLOLEDB;Server={0};Database={1};Trusted_Connection=yes;Connect Timeout={2};";

        /// <summary>
        /// Index-aligned with CITRIX_SCREEN_WIDTH: index 2 pairs 640 with 480 and index 4 pairs
        /// 1024 with 768. Both Citrix tables hold 21 entries, with zeros at indexes 0, 1 and 20.
        /// </summary>
        public static readonly int[] CITRIX_SCREEN_HEIGHT = 
        {
            0,
            0,
            480,
            600,
            768,
            864,
            800,
            1024,
            900,
            1050,
            1024,
            1200,
            1280,
            1050,
            1200,
            1200,
            1536,
            2048,
            2400,
            2400,
            0
        };

        public static readonly int[] CITRIX_SCREEN_WIDTH = 
        {
            0,
            0,
            640,
            800,
            1024,
            1152,
            1280,
            1280,
            1440,
            1400,
            1600,
            1600,
            1600,
            1680,
            1900,
            1920,
            2048,
            2560,
            3200,
            3840,
            0
        };

        /// <summary>
        /// Pairs by index with RDP_SCREEN_WIDTH, so index 15 gives 1920 by 1200. Entries 0 through
        /// 20 match the Citrix tables value for value, and indexes 21 and 22 exist only in the RDP
        /// tables, both zero.
        /// </summary>
        public static readonly int[] RDP_SCREEN_HEIGHT = 
        {
            0,
            0,
            480,
            600,
            768,
            864,
            800,
            1024,
            900,
            1050,
            1024,
            1200,
            1280,
            1050,
            1200,
            1200,
            1536,
            2048,
            2400,
            2400,
            0,
            0,
            0
        };

        /// <summary>
        /// Reading an index past 22 throws IndexOutOfRangeException, so a stored index must stay
        /// within 0 to 22.
        /// </summary>
        public static readonly int[] RDP_SCREEN_WIDTH = 
        {
            0,
            0,
            640,
            800,
            1024,
            1152,
            1280,
            1280,
            1440,
            1400,
            1600,
            1600,
            1600,
            1680,
            1900,
            1920,
            2048,
            2560,
            3200,
            3840,
            0,
            0,
            0
        };
    }    
}
