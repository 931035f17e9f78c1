/*
 * Serves files from an FTP connection as virtual files in a Windows drag-and-drop data object. A
 * FileGroupDescriptorW request builds descriptors for the selected items. A FileContents request
 * downloads the selected item at the index recorded by the last COM-level request, opening or
 * reusing the connection through NativeFtpHelper. The COM GetData checks the requested storage
 * medium, preallocates an HGLOBAL when one is asked for, and fills the medium through GetDataHere.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Runtime.InteropServices.ComTypes;
using RemoteDesktopManager.AddOn;
using Rebex.Net;
using Daldevel.RemoteDesktopManager.Business.Ftp;
using IDataObject = System.Runtime.InteropServices.ComTypes.IDataObject;

namespace Daldevel.RemoteDesktopManager.Business.Helpers
{
    public class DragDropNativeFtpHelper : DataObject, IDataObject
    {
        /// <summary>
        /// Media accepted by GetTymedUseable; a request passes if its tymed flags share any bit
        /// with one of these.
        /// </summary>
        private static readonly TYMED[] ALLOWED_TYMEDS = new TYMED[] {
            TYMED.TYMED_HGLOBAL,
            TYMED.TYMED_ISTREAM,
            TYMED.TYMED_ENHMF,
            TYMED.TYMED_MFPICT,
            TYMED.TYMED_GDI 
        };

        private readonly FtpConnection ftpConnection;
        private readonly DragDropSelectedItem[] mselectedItems;
        private Rebex.Net.Ftp ftp;
        /// <summary>
        /// lindex of the most recent COM FileContents request, naming which selected item to
        /// stream; it stays 0 until such a request arrives.
        /// </summary>
        private int mlindex;

        public DragDropNativeFtpHelper(DragDropSelectedItem[] selectedItems, FtpConnection ftpConnection)
        {
            mselectedItems = selectedItems;
            this.ftpConnection = ftpConnection;
        }

        public MemoryStream DownloadFileFromNativeFtp(string fullPath)
        {
            if (String.IsNullOrEmpty(fullPath))
                return null;

            // Passes the current connection so NativeFtpHelper can reuse it; the result replaces
            // the cached field, and a null result ends the download with null.
            ftp = NativeFtpHelper.GetFtpConnection(this.ftpConnection, ftp);
            if (ftp == null)
                return null;

            return NativeFtpHelper.GetFileStream(fullPath, ftp);
        }

     
        public override object GetData(string format, bool autoConvert)
        {
            // Each recognized format regenerates its payload with SetData before the base lookup
            // returns it, so the data follows the current selection and index.
            if ((String.Compare(format, "FileGroupDescriptorW", StringComparison.OrdinalIgnoreCase) == 0 && mselectedItems != null))
            {
                this.SetData("FileGroupDescriptorW", DragDropNativeMethods.GetFileDescriptor(mselectedItems));
            }
            else if ((String.Compare(format, "FileContents", StringComparison.OrdinalIgnoreCase) == 0))
            {
                this.SetData("FileContents", GetFileContents(mselectedItems, mlindex));
            }
            else if (String.Compare(format, "Performed DropEffect", StringComparison.OrdinalIgnoreCase) == 0)
            {
                CleanupRoutinesAfterPaste();
            }
            return base.GetData(format, autoConvert);
        }

        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
        void IDataObject.GetData(ref FORMATETC formatetc, out STGMEDIUM medium)
        {
            // Recording lindex here lets the managed GetData pick the right file when the target
            // asks for several FileContents entries in turn.
            if (formatetc.cfFormat == (short)DataFormats.GetFormat("FileContents").Id)
            {
                mlindex = formatetc.lindex;
            }


            medium = new STGMEDIUM();

            if (GetTymedUseable(formatetc.tymed))
            {
                // For HGLOBAL the block is allocated here and GetDataHere fills it. On failure the
                // block is freed and the handle zeroed before rethrowing, so the caller never gets
                // a dangling handle.
                if ((formatetc.tymed & TYMED.TYMED_HGLOBAL) != 0)
                {
                    medium.tymed = TYMED.TYMED_HGLOBAL;
                    medium.unionmember = DragDropNativeMethods.GlobalAlloc(0x2042, 1);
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
                else
                {
                    // Other accepted media go to GetDataHere with the requested tymed and no
                    // preallocated storage.
                    medium.tymed = formatetc.tymed;
                    ((IDataObject)this).GetDataHere(ref formatetc, ref medium);
                    return;
                }
            }
            else
            {
                // DV_E_TYMED
                Marshal.ThrowExceptionForHR(-2147221399);
            }
        }
        private static void CleanupRoutinesAfterPaste()
        {

        }

        private static bool GetTymedUseable(TYMED tymed)
        {
            for (int tymedPos = 0; tymedPos < ALLOWED_TYMEDS.Length; tymedPos++)
            {
                if ((tymed & ALLOWED_TYMEDS[tymedPos]) != 0)
                    return true;
            }
            return false;
        }

        private MemoryStream GetFileContents(DragDropSelectedItem[] selectedItems, int fileNumber)
        {
            // Returns null for a missing selection, an index past the end or a null item; lindex 3
            // with three selected items yields null.
            if (selectedItems == null || fileNumber >= selectedItems.Length)
                return null;

            DragDropSelectedItem selectedItem = selectedItems[fileNumber];
            if (selectedItem == null)
                return null;

            return DownloadFileFromNativeFtp(selectedItem.SourceFileName);
        }
    }
}
