/*
 * Supplies remote files to a shell drop as virtual files: FileGroupDescriptorW lists them, and
 * FileContents carries one file's stream, downloaded through DoDownload when it is asked for. The
 * COM GetData records the requested file index from lindex and fills a medium through GetDataHere.
 * The managed GetData override builds each format on request from the selected items, using that
 * index for contents.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business.Helpers;
using RemoteDesktopManager.AddOn;
using IDataObject = System.Runtime.InteropServices.ComTypes.IDataObject;

namespace Daldevel.RemoteDesktopManager.Helpers
{
    /// <summary>
    /// The data of remote files dragged out of a file explorer to the shell: their names
    /// (FileGroupDescriptorW) and, when dropped, each file's contents, downloaded by DoDownload.
    /// </summary>
    public abstract class ExplorerDragDropDataObject : DataObject, IDataObject
    {
        #region Constants

        private const int GMEM_MOVEABLE_ZEROINIT_SHARE = 0x2042;
        /// <summary>
        /// HRESULT raised when the request names neither an HGLOBAL nor a stream medium.
        /// </summary>
        private const int DV_E_TYMED = -2147221399;

        #endregion

        #region Fields

        private readonly DragDropSelectedItem[] selectedItems;
        /// <summary>
        /// Selects which item the next FileContents request downloads; it starts at 0 and only the
        /// COM GetData sets it.
        /// </summary>
        private int fileIndex;

        #endregion

        #region Constructors

        protected ExplorerDragDropDataObject(DragDropSelectedItem[] selectedItems)
        {
            this.selectedItems = selectedItems;
        }

        #endregion

        #region Methods

        public override object GetData(string format, bool autoConvert)
        {
            // The descriptor is rebuilt from the selection on each request and stored, so the base
            // lookup below returns it.
            if (string.Equals(format, "FileGroupDescriptorW", StringComparison.OrdinalIgnoreCase) && this.selectedItems != null)
            {
                this.SetData("FileGroupDescriptorW", DragDropNativeMethods.GetFileDescriptor(this.selectedItems));
            }
            else if (string.Equals(format, "FileContents", StringComparison.OrdinalIgnoreCase) && this.selectedItems != null && this.fileIndex < this.selectedItems.Length)
            {
                // Downloads again on every request; an index past the end skips this and leaves
                // whatever was stored before.
                this.SetData("FileContents", this.DoDownload(this.selectedItems[this.fileIndex].SourceFileName));
            }
            return base.GetData(format, autoConvert);
        }

        void IDataObject.GetData(ref FORMATETC formatetc, out STGMEDIUM medium)
        {
            if (formatetc.cfFormat == (short)DataFormats.GetFormat("FileContents").Id)
            {
                // A negative lindex maps to the first file.
                this.fileIndex = Math.Max(0, formatetc.lindex);
            }

            medium = new STGMEDIUM();
            if ((formatetc.tymed & TYMED.TYMED_HGLOBAL) != 0)
            {
                medium.tymed = TYMED.TYMED_HGLOBAL;
                // A one-byte placeholder block for GetDataHere to fill; if filling throws, it is
                // freed and cleared so the handle is not left behind.
                medium.unionmember = DragDropNativeMethods.GlobalAlloc(GMEM_MOVEABLE_ZEROINIT_SHARE, 1);
                if (medium.unionmember == IntPtr.Zero)
                {
                    throw new OutOfMemoryException();
                }
                try
                {
                    ((IDataObject)this).GetDataHere(ref formatetc, ref medium);
                }
                catch
                {
                    DragDropNativeMethods.GlobalFree(new HandleRef(medium, medium.unionmember));
                    medium.unionmember = IntPtr.Zero;
                    throw;
                }
            }
            else if ((formatetc.tymed & TYMED.TYMED_ISTREAM) != 0)
            {
                // Stream requests keep the caller's tymed and need no allocation here.
                medium.tymed = formatetc.tymed;
                ((IDataObject)this).GetDataHere(ref formatetc, ref medium);
            }
            else
            {
                Marshal.ThrowExceptionForHR(DV_E_TYMED);
            }
        }

        /// <summary>
        /// The contents of the remote file at that path.
        /// </summary>
        protected abstract Stream DoDownload(string webPath);

        #endregion
    }
}
