using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using RemoteDesktopManager.AddOn;

namespace Daldevel.RemoteDesktopManager.Business.Helpers
{
    /// <summary>
    /// The Windows parts of dragging remote files out to the shell: the FileGroupDescriptorW
    /// block that names the dropped files, and global memory for the file contents.
    /// </summary>
    public static class DragDropNativeMethods
    {
        #region Constants

        private const int FD_PROGRESSUI = 0x4000;
        private const int FILE_DESCRIPTOR_SIZE = 592;
        private const int MAX_PATH = 260;

        #endregion

        #region Methods

        /// <summary>
        /// A FILEGROUPDESCRIPTORW: the count, then one 592-byte FILEDESCRIPTORW per file with its
        /// name (without folder) and the progress flag.
        /// </summary>
        public static MemoryStream GetFileDescriptor(DragDropSelectedItem[] selectedItems)
        {
            var stream = new MemoryStream();
            var writer = new BinaryWriter(stream, Encoding.Unicode);
            writer.Write(selectedItems.Length);
            foreach (var item in selectedItems)
            {
                var descriptor = new byte[FILE_DESCRIPTOR_SIZE];
                BitConverter.GetBytes(FD_PROGRESSUI).CopyTo(descriptor, 0);

                var name = item.SourceFileName ?? string.Empty;
                name = name.Substring(name.LastIndexOfAny(new[] { '/', '\\' }) + 1);
                if (name.Length >= MAX_PATH)
                {
                    name = name.Substring(0, MAX_PATH - 1);
                }
                Encoding.Unicode.GetBytes(name).CopyTo(descriptor, FILE_DESCRIPTOR_SIZE - MAX_PATH * 2);
                writer.Write(descriptor);
            }
            writer.Flush();
            stream.Position = 0;
            return stream;
        }

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern IntPtr GlobalAlloc(int uFlags, int dwBytes);

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern IntPtr GlobalFree(HandleRef handle);

        #endregion
    }
}
