namespace Daldevel.RemoteDesktopManager.RDMOProxy
{
    /// <summary>
    /// A result or value of the online web service.
    /// </summary>
    [System.Xml.Serialization.XmlType(Namespace = RDMServices.Namespace)]
    public enum RDMOApplyLicenseResult
    {
        Success,
        Error,
        AlreadyUsed,
        Expired,
        InvalidLicense,
        TrialNotValid
    }
}
