/*
 * Offers SkyDrive files to the Windows shell as virtual files during drag and drop, downloading
 * each file's content only when it is requested. The shell asks for FileGroupDescriptorW, which is
 * built from the selected items, and asks for FileContents through the COM GetData, which stores
 * the requested file index in mlindex for the managed GetData to read. Each path is resolved
 * through the dictionary passed in and then downloaded with the Live Connect client. The
 * asynchronous download becomes a blocking call by pumping messages until the completion handler
 * clears isWorking.
 */
namespace Daldevel.RemoteDesktopManager.Business.Helpers
{
    using DataSources;
    using global::RemoteDesktopManager.AddOn;
    using RemoteDesktopManager.AddOn.Controls;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Security.Permissions;
    using System.Threading;
    using Frames.Embedded;
    using Managers;
    using Mjollnir.Live;
    using SkyDrive;
    using System.IO;
    using System.Windows.Forms;
    using System.Drawing.Drawing2D;
    using IDataObject = System.Runtime.InteropServices.ComTypes.IDataObject;

    public class DragDropSkyDriveHelper : DataObject, IDataObject
    {
        /// <summary>
        /// Storage media accepted by the COM GetData; a request is served if its TYMED flags
        /// overlap any of these.
        /// </summary>
        private static readonly TYMED[] ALLOWED_TYMEDS = new[]
            {
                TYMED.TYMED_HGLOBAL,
                TYMED.TYMED_ISTREAM,
                TYMED.TYMED_ENHMF,
                TYMED.TYMED_MFPICT,
                TYMED.TYMED_GDI
            };

        private readonly DragDropSelectedItem[] mselectedItems;
        /// <summary>
        /// Maps a full web path to its SkyDrive item; apart from the root, only paths present here
        /// can be downloaded.
        /// </summary>
        private readonly Dictionary<string, SkyDriveItem> userPathItemSpec;
        /// <summary>
        /// Set by the download completion handler and returned by DoDownloadSkyDriveFile; null
        /// means no data.
        /// </summary>
        private MemoryStream fileStream;
        private bool isWorking;
        /// <summary>
        /// File index from the last COM FileContents request; the managed GetData reads it to
        /// choose which selected item to download.
        /// </summary>
        private int mlindex;

        public DragDropSkyDriveHelper(DragDropSelectedItem[] selectedItems, LiveConnectClient client, Dictionary<string, SkyDriveItem> itemSpec)
        {
            mselectedItems = selectedItems;
            LiveConnectClient = client;
            userPathItemSpec = itemSpec;
        }

        public LiveConnectClient LiveConnectClient { get; set; }

        /// <summary>
        /// Returns null for an empty path, for a path missing from the item map, or when the
        /// download throws. Such exceptions are logged silently and not rethrown.
        /// </summary>
        public MemoryStream DownloadFileFromSkyDrive(string webPath)
        {
            if (string.IsNullOrEmpty(webPath))
            {
                return null;
            }
            SkyDriveItem item = GetSkyDriveItemFromFullPath(webPath);
            if (item == null)
            {
                return null;
            }
            using (new WaitCursor())
            {
                try
                {
                    return DoDownloadSkyDriveFile(item);
                }
                catch (Exception ex)
                {
                    LogManager.LogSilentError(ex, true);
                    return null;
                }
            }
        }

        public override object GetData(string format, bool autoConvert)
        {
            // Each recognized format stores a fresh payload with SetData before base.GetData runs,
            // so the base class returns current data: the descriptor for all selected items, or
            // the contents of the item at mlindex.
            if (string.Compare(format, "FileGroupDescriptorW", StringComparison.OrdinalIgnoreCase) == 0
                && mselectedItems != null)
            {
                SetData("FileGroupDescriptorW", DragDropNativeMethods.GetFileDescriptor(mselectedItems));
            }
            else if (string.Compare(format, "FileContents", StringComparison.OrdinalIgnoreCase) == 0)
            {
                SetData("FileContents", GetFileContents(mselectedItems, mlindex));
            }
            else if (string.Compare(format, "Performed DropEffect", StringComparison.OrdinalIgnoreCase) == 0)
            {
                CleanupRoutinesAfterPaste();
            }
            return base.GetData(format, autoConvert);
        }

        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        void IDataObject.GetData(ref FORMATETC formatetc, out STGMEDIUM medium)
        {
            // The managed GetData has no index parameter, so the requested file index is stored
            // here first for it to read.
            if (formatetc.cfFormat == (short)DataFormats.GetFormat("FileContents").Id)
            {
                mlindex = formatetc.lindex;
            }
            medium = new STGMEDIUM();
            if (GetTymedUseable(formatetc.tymed))
            {
                if ((formatetc.tymed & TYMED.TYMED_HGLOBAL) != 0)
                {
                    medium.tymed = TYMED.TYMED_HGLOBAL;
                    // Allocates a one-byte global block for GetDataHere to fill; a zero handle
                    // means the allocation failed.
                    medium.unionmember = DragDropNativeMethods.GlobalAlloc(2 | 8192 | 64, 1);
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
                        // Frees the block and clears the handle, so no allocation is left behind
                        // when the exception propagates.
                        DragDropNativeMethods.GlobalFree(new HandleRef(medium, medium.unionmember));
                        medium.unionmember = IntPtr.Zero;
                        throw;
                    }
                }
                else
                {
                    // Other allowed media, such as ISTREAM, keep the requested tymed flags and are
                    // filled in place.
                    medium.tymed = formatetc.tymed;
                    ((IDataObject)this).GetDataHere(ref formatetc, ref medium);
                    return;
                }
            }
            else
            {
                Marshal.ThrowExceptionForHR(unchecked((int)(0x80040069)));
            }
        }

        private static void CleanupRoutinesAfterPaste()
        {
        }

        private static bool GetTymedUseable(TYMED tymed)
        {
            // The flags are compared bitwise, so a request naming several media, such as
            // TYMED_HGLOBAL | TYMED_FILE, passes because one of them is allowed.
            foreach (TYMED allowedTymed in ALLOWED_TYMEDS)
            {
                if ((tymed & allowedTymed) != 0)
                {
                    return true;
                }
            }
            return false;
        }

        private MemoryStream DoDownloadSkyDriveFile(SkyDriveItem item)
        {
            if (item.IsFolder || item.IsAlbum)
            {
                return null;
            }
            string path = item.Id + "/content";
            // Cleared before each download, so a skipped or failed download returns null instead
            // of the previous file's stream.
            fileStream = null;
            if (LiveConnectClient == null)
            {
                return null;
            }
            try
            {
                // Removing the handler before adding it keeps exactly one handler attached across
                // repeated downloads.
                LiveConnectClient.DownloadCompleted -= DownloadSkyDriveItemCompleted;
                LiveConnectClient.DownloadCompleted += DownloadSkyDriveItemCompleted;
                isWorking = true;
                LiveConnectClient.DownloadAsync(path);
                // DoEvents keeps messages flowing while the code waits for the completion handler
                // to clear isWorking, and Sleep(1) yields the CPU between checks.
                while (isWorking)
                {
                    System.Windows.Forms.Application.DoEvents();
                    Thread.Sleep(1);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex, true);
            }
            return fileStream;
        }

        private void DownloadSkyDriveItemCompleted(Object sender, LiveDownloadCompletedEventArgs e)
        {
            // Only a successful, non-cancelled download stores its result. The result must be a
            // MemoryStream; a failed cast is logged and leaves fileStream null.
            if (e.Error == null && !e.Cancelled)
            {
                try
                {

                    fileStream = (MemoryStream)e.Result;

                }
                catch (Exception ex)
                {
                    AddOnServices.LogSilentError(ex);
                }
            }
            else
            {
                AddOnServices.LogSilentError(e.Error);
            }
            // Cleared on every path, so the waiting loop in DoDownloadSkyDriveFile ends once the
            // event fires.
            isWorking = false;
        }

        private MemoryStream GetFileContents(DragDropSelectedItem[] selectedItems, int fileNumber)
        {
            // An index at or past the end of the array, or a null entry, yields null instead of a
            // download.
            if (selectedItems != null && fileNumber < selectedItems.Length)
            {
                DragDropSelectedItem item = selectedItems[fileNumber];
                if (item is null)
                {
                    return null;
                }
                else
                {
                    return DownloadFileFromSkyDrive(item.SourceFileName);
                }
            }
            return null;
        }

        #region Private Methods

        private SkyDriveItem GetSkyDriveItemFromFullPath(string fullPath)
        {
            // An empty path or "/" stands for the root, which gets a newly created root item
            // instead of a map lookup.
            if (string.IsNullOrEmpty(fullPath) || fullPath == "/")
            {
                return FreEmbeddedSkyDrive.CreateRootItem();
            }
            if (userPathItemSpec.ContainsKey(fullPath))
            {
                return userPathItemSpec[fullPath];
            }
            return null;
        }

        #endregion
    }
}
