namespace Daldevel.AzureManagement
{
    /// <summary>
    /// The body of a swap request: the production deployment and the staging one that takes its place.
    /// </summary>
    public class SwapDeploymentInput
    {
        public string Production { get; set; }

        public string SourceDeployment { get; set; }
    }
}
