/*
 * A drag-and-drop data object that offers files on an SFTP server to the shell as virtual files
 * and downloads each one only when a drop target asks for it. When the FileGroupDescriptorW format
 * is requested, it builds a descriptor from the selected items. When FileContents is requested, it
 * downloads the item at the index the shell last passed in. The COM GetData records that index
 * before the medium is filled, and the managed GetData reads it, so the two share mlindex. One
 * SFTP session is kept in a field and reused for every file in the same drag.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Security;
using System.Security.Permissions;
using System.Windows.Forms;
using RemoteDesktopManager.AddOn;
using Daldevel.RemoteDesktopManager.Business.Ftp;

namespace Daldevel.RemoteDesktopManager.Business.Helpers
{
    public class DragDropNativeSFtpHelper : DataObject, System.Runtime.InteropServices.ComTypes.IDataObject
    {
        /// <summary>
        /// The items being dragged. Their order defines the file index the shell uses in
        /// FileContents requests.
        /// </summary>
        private readonly DragDropSelectedItem[] mselectedItems;
        /// <summary>
        /// Set by the COM GetData for FileContents requests and read by the managed GetData when it
        /// fills that format.
        /// </summary>
        private int mlindex;
        /// <summary>
        /// Storage medium types this object accepts. A request is served if its tymed shares a bit
        /// with any of them.
        /// </summary>
        private static readonly TYMED[] ALLOWED_TYMEDS = new[] { TYMED.TYMED_HGLOBAL, TYMED.TYMED_ISTREAM, TYMED.TYMED_ENHMF, TYMED.TYMED_MFPICT, TYMED.TYMED_GDI};
        private readonly FtpConnection ftpConnection;
        /// <summary>
        /// Starts as null and holds the session returned by NativeSFtpHelper, which reuses it while
        /// it stays connected.
        /// </summary>
        private Rebex.Net.Sftp sftp = null;

        public DragDropNativeSFtpHelper(DragDropSelectedItem[] selectedItems, FtpConnection ftpConnection)
        {
            this.mselectedItems = selectedItems;
            this.ftpConnection = ftpConnection;
        }


        /// <summary>
        /// Returns null for an empty path or when no session can be obtained. Otherwise it returns
        /// the downloaded file in memory.
        /// </summary>
        public MemoryStream DownloadFileFromNativeSFtp(string fullPath)
        {
            if(string.IsNullOrEmpty( fullPath))
                return null;


            sftp = NativeSFtpHelper.GetSFtpConnection(ftpConnection, sftp);
            if (sftp == null)
            {
                return null;
            }

            return NativeSFtpHelper.GetFileStream(fullPath, sftp);
        }

        public override object GetData(string format, bool autoConvert)
        {
            // Format names are compared case-insensitively. The matching data is stored with
            // SetData, and base.GetData then returns it.
            if (string.Compare(format, "FileGroupDescriptorW", StringComparison.OrdinalIgnoreCase) == 0 && this.mselectedItems != null)
            {
                base.SetData("FileGroupDescriptorW", DragDropNativeMethods.GetFileDescriptor(this.mselectedItems));
            }
            else if (string.Compare(format, "FileContents", StringComparison.OrdinalIgnoreCase) == 0)
            {
                // Downloads the file at the index the COM GetData recorded for this request.
                base.SetData("FileContents", this.GetFileContents(this.mselectedItems, this.mlindex));
            }
            else if (string.Compare(format, "Performed DropEffect", StringComparison.OrdinalIgnoreCase) == 0)
            {
                CleanupRoutinesAfterPaste();
            }

            return base.GetData(format, autoConvert);
        }

        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        void System.Runtime.InteropServices.ComTypes.IDataObject.GetData(ref FORMATETC formatetc, out STGMEDIUM medium)
        {
            // Only FileContents requests carry a file index, so lindex is saved only for that
            // format.
            if (formatetc.cfFormat == (short)DataFormats.GetFormat("FileContents").Id)
            {
                this.mlindex = formatetc.lindex;
            }

            medium = new STGMEDIUM();
            // HGLOBAL is preferred whenever it is requested. A small global block is allocated,
            // and GetDataHere fills it with the data.
            if (GetTymedUseable(formatetc.tymed))
            {
                if ((formatetc.tymed & TYMED.TYMED_HGLOBAL) != TYMED.TYMED_NULL)
                {
                    medium.tymed = TYMED.TYMED_HGLOBAL;
                    medium.unionmember = DragDropNativeMethods.GlobalAlloc(8194 | 64, 1);
                    if (medium.unionmember == IntPtr.Zero)
                    {
                        throw new OutOfMemoryException();
                    }

                    // If filling fails, the block is freed and the handle cleared before the
                    // exception is rethrown, so the caller never receives a freed handle.
                    try
                    {
                        ((System.Runtime.InteropServices.ComTypes.IDataObject)this).GetDataHere(ref formatetc, ref medium);
                    }
                    catch (Exception)
                    {
                        DragDropNativeMethods.GlobalFree(new HandleRef(medium, medium.unionmember));
                        medium.unionmember = IntPtr.Zero;
                        throw;
                    }
                }
                else
                {
                    // Other supported media are filled in place, with the tymed the caller asked
                    // for.
                    medium.tymed = formatetc.tymed;
                    ((System.Runtime.InteropServices.ComTypes.IDataObject)this).GetDataHere(ref formatetc, ref medium);
                }
            }
            else
            {
                Marshal.ThrowExceptionForHR(unchecked((int)0x80040069));
            }
        }

        private static void CleanupRoutinesAfterPaste()
        {
        }

        /// <summary>
        /// True when the requested tymed has any bit in common with an allowed medium.
        /// </summary>
        private static bool GetTymedUseable(TYMED tymed)
        {
            foreach (TYMED allowedTymed in ALLOWED_TYMEDS)
            {
                if ((tymed & allowedTymed) != TYMED.TYMED_NULL)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// An index beyond the selection, or a null item at that index, yields null instead of a
        /// download.
        /// </summary>
        private MemoryStream GetFileContents(DragDropSelectedItem[] selectedItems, int fileNumber)
        {
            if (selectedItems != null && fileNumber < selectedItems.Length)
            {
                DragDropSelectedItem selectedItem = selectedItems[fileNumber];
                
                if (selectedItem == null)
                    return null; 

                return this.DownloadFileFromNativeSFtp(selectedItem.SourceFileName);
            }

            return null;
        }
    }
}
