/*
 * Carries the fields of a create-or-update-deployment call: package address, configuration XML,
 * name, label, whether to start, and whether warnings fail it.
 */
using System;

namespace Daldevel.AzureManagement
{
    /// <summary>
    /// The body of a create-deployment request.
    /// </summary>
    public class CreateDeploymentInput
    {
        public string Configuration { get; set; }

        public string Label { get; set; }

        public string Name { get; set; }

        public Uri PackageUrl { get; set; }

        public bool StartDeployment { get; set; }

        public bool TreatWarningsAsError { get; set; }
    }
}
