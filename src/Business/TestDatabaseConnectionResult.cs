/*
 * Holds the outcome of a database connection test: a code, an optional message, and IsOk, which is
 * derived from the code.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public class TestDatabaseConnectionResult
    {
        #region ctor
        public TestDatabaseConnectionResult(TestDatabaseConnectionCode code)
        {
            this.Code = code;
        }

        /// <summary>
        /// Message stays null when the one-argument constructor is used.
        /// </summary>
        public TestDatabaseConnectionResult(TestDatabaseConnectionCode code, string message)
        {
            this.Message = message;
            this.Code = code;
        } 
        #endregion

        #region Properties
        public TestDatabaseConnectionCode Code { get; set; }

        public bool IsOk
        {
            get
            {
                // Only the Ok code counts as success; every other code gives false.
                return Code == TestDatabaseConnectionCode.Ok;
            }
        }

        public string Message { get; set; }
        #endregion
    }
}
