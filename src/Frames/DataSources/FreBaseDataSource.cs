using System.ComponentModel;
using Daldevel.RemoteDesktopManager.Business.DataSources;

namespace Daldevel.RemoteDesktopManager.Frames.DataSources
{
    /// <summary>
    /// Base of the frames that show the settings of one kind of data source. The data source
    /// options list one frame per kind (read only) and show the one of the selected data source.
    /// </summary>
    public class FreBaseDataSource : FreBase
    {
        #region Properties

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BaseConnectionDataSource DataSource { get; private set; }

        /// <summary>
        /// The tab of the frame that is shown, so another frame can open on the same one.
        /// </summary>
        public virtual DataSourceTabPageType CurrentDataSourceTabPageType
        {
            get { return DataSourceTabPageType.Connection; }
        }

        public virtual string DataSourceSubType
        {
            get { return string.Empty; }
        }

        public virtual DataSourceType DataSourceType
        {
            get { return default(DataSourceType); }
        }

        [DefaultValue(false)]
        public bool ReadOnly { get; set; }

        #endregion Properties

        #region Methods

        public virtual void LoadDataSource(BaseConnectionDataSource dataSource)
        {
            DataSource = dataSource;
        }

        public virtual void SetCurrentTab(DataSourceTabPageType tabPageType)
        {
        }

        #endregion Methods
    }
}
