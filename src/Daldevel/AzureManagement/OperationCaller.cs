namespace Daldevel.AzureManagement
{
    /// <summary>
    /// Who started an operation: a user of the portal (by e-mail) or a program using the
    /// management API (by client IP address).
    /// </summary>
    public class OperationCaller
    {
        public string ClientIP { get; set; }

        public bool UsedServiceManagementApi { get; set; }

        public string UserEmailAddress { get; set; }

        public override string ToString()
        {
            return string.IsNullOrEmpty(this.UserEmailAddress) ? this.ClientIP : this.UserEmailAddress;
        }
    }
}
