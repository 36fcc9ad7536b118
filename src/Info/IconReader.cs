/*
 * Gets Windows shell icons as managed System.Drawing.Icon objects through SHGetFileInfo, either
 * for a file name or bare extension or for a generic folder. Both methods ask the shell for an
 * icon handle, clone it into a managed Icon and then free the native handle with DestroyIcon.
 */
using System;
using System.Runtime.InteropServices;

namespace CysaRex.Info
{
    public class IconReader
    {
        public enum IconSize
        {
            Large = 0,
            Small = 1,
        }

        public enum FolderType
        {
            Open = 0,
            Closed = 1,
        }

        public static System.Drawing.Icon GetFileIcon(string name, IconSize size,
                                                       bool linkOverlay)
        {
            // Any exception from the lookup, the clone or the cleanup returns null, which
            // ExtentionToCachedImageConverter treats as no icon.
            try
            {
                Shell32.SHFILEINFO shfi = new Shell32.SHFILEINFO();
                // SHGFI_USEFILEATTRIBUTES makes the shell use the given attributes instead of
                // reading the file, so a name like .txt need not exist and still yields that
                // extension's icon.
                uint flags = Shell32.SHGFI_ICON |
                                Shell32.SHGFI_USEFILEATTRIBUTES;

                if (linkOverlay) flags += Shell32.SHGFI_LINKOVERLAY;

                // Check the size specified for return.
                if (IconSize.Small == size)
                    flags += Shell32.SHGFI_SMALLICON; // include the small icon flag
                else
                    flags += Shell32.SHGFI_LARGEICON; // include the large icon flag

                Shell32.SHGetFileInfo(
                    name,
                    Shell32.FILE_ATTRIBUTE_NORMAL,
                    ref shfi,
                    (uint)Marshal.SizeOf(shfi),
                    flags);

                try
                {
                    // Copy (clone) the returned icon to a new object, thus allowing us to clean-up properly
                    System.Drawing.Icon icon = (System.Drawing.Icon)System.Drawing.Icon.FromHandle(shfi.hIcon).Clone();
                    User32.DestroyIcon(shfi.hIcon);		// Cleanup
                    return icon;
                }
                catch (Exception)
                {
                    return null;
                }
            }
            catch (Exception)
            {
                return null;
            }

        }

        /// <summary>
        /// Unlike GetFileIcon, this method has no try, so failures reach the caller. A null name
        /// with the directory attribute gives the generic folder icon, and Open asks for the
        /// open-folder variant.
        /// </summary>
        public static System.Drawing.Icon GetFolderIcon(IconSize size, FolderType folderType)
        {
            uint flags = Shell32.SHGFI_ICON | Shell32.SHGFI_USEFILEATTRIBUTES;

            if (FolderType.Open == folderType)
            {
                flags += Shell32.SHGFI_OPENICON;
            }

            if (IconSize.Small == size)
                flags += Shell32.SHGFI_SMALLICON;
            else
                flags += Shell32.SHGFI_LARGEICON;

            // Get the folder icon
            Shell32.SHFILEINFO shfi = new Shell32.SHFILEINFO();

            Shell32.SHGetFileInfo(
                null,
                Shell32.FILE_ATTRIBUTE_DIRECTORY,
                ref shfi,
                (uint)Marshal.SizeOf(shfi),
                flags);

            // Now clone the icon, so that it can be successfully stored in an ImageList
            System.Drawing.Icon.FromHandle(shfi.hIcon);
            System.Drawing.Icon icon = (System.Drawing.Icon)System.Drawing.Icon.FromHandle(shfi.hIcon).Clone();
            User32.DestroyIcon(shfi.hIcon);     // Cleanup
            return icon;
        }
    }

    /// <summary>
    /// P/Invoke for DestroyIcon, which frees the icon handle returned by the shell.
    /// </summary>
    public class User32	// User32.dll wrapper
    {
        [System.Runtime.InteropServices.DllImport("User32.dll")]
        public static extern int DestroyIcon(IntPtr hIcon);
    }
}
