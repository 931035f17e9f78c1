/*
 * Gives the RSS import dialog its public constructor, which does no work of its own.
 */
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public partial class FrmImportLogMeIn : FrmBorder
    {
        #region Constructors

        public FrmImportLogMeIn()
        {
        }        
        #endregion
    }
}
