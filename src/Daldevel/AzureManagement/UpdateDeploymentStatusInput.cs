namespace Daldevel.AzureManagement
{
    /// <summary>
    /// The body of a status change request: "Running" or "Suspended".
    /// </summary>
    public class UpdateDeploymentStatusInput
    {
        public string Status { get; set; }
    }
}
