namespace Daldevel.RemoteDesktopManager.Business.DataSources.RDMO
{
    using Daldevel.RemoteDesktopManager.Business.DataObjects;

    public class RDMOTodoSubDataSource : TodoSubDataSource
    {
        #region properties

        public override bool IsSupported { get { return false; } }

        #endregion
    }
}
