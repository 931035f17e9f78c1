namespace Daldevel.AzureManagement
{
    /// <summary>
    /// An asynchronous request, known by its tracking id. Status is "InProgress", "Succeeded" or
    /// "Failed"; Tag is free for the caller.
    /// </summary>
    public class Operation
    {
        public ServiceManagementError Error { get; set; }

        public string OperationTrackingId { get; set; }

        public string Status { get; set; }

        public object Tag { get; set; }
    }
}
