// Stand-in for the shell's file-info wrapper that IconReader calls: the members it uses. On
// Windows SHGetFileInfo hands on to shell32.dll; where there is no shell32 it answers from the
// attributes alone, as the shell does with SHGFI_USEFILEATTRIBUTES: a generic document icon for
// a file name, another for a directory, each a new icon handle that the caller destroys.
using System;
using System.Drawing;
using System.Runtime.InteropServices;

public static class Shell32
{
    public const int MAX_PATH = 256;

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct SHFILEINFO
    {
        public const int NAMESIZE = 80;
        public IntPtr hIcon;
        public int iIcon;
        public uint dwAttributes;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_PATH)]
        public string szDisplayName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = NAMESIZE)]
        public string szTypeName;
    }

    public const uint SHGFI_ICON = 0x000000100;
    public const uint SHGFI_LINKOVERLAY = 0x000008000;
    public const uint SHGFI_LARGEICON = 0x000000000;
    public const uint SHGFI_SMALLICON = 0x000000001;
    public const uint SHGFI_OPENICON = 0x000000002;
    public const uint SHGFI_USEFILEATTRIBUTES = 0x000000010;
    public const uint FILE_ATTRIBUTE_DIRECTORY = 0x00000010;
    public const uint FILE_ATTRIBUTE_NORMAL = 0x00000080;

    [DllImport("shell32.dll", EntryPoint = "SHGetFileInfo", CharSet = CharSet.Auto)]
    private static extern IntPtr NativeSHGetFileInfo(string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi, uint cbFileInfo, uint uFlags);

    public static IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi, uint cbFileInfo, uint uFlags)
    {
        if (Environment.OSVersion.Platform == PlatformID.Win32NT)
        {
            return NativeSHGetFileInfo(pszPath, dwFileAttributes, ref psfi, cbFileInfo, uFlags);
        }
        bool directory = (dwFileAttributes & FILE_ATTRIBUTE_DIRECTORY) != 0;
        int side = (uFlags & SHGFI_SMALLICON) != 0 ? 16 : 32;
        psfi.dwAttributes = dwFileAttributes;
        psfi.szDisplayName = pszPath ?? string.Empty;
        psfi.szTypeName = directory ? "File folder" : (System.IO.Path.GetExtension(pszPath ?? string.Empty).TrimStart('.').ToUpperInvariant() + " File").Trim();
        if ((uFlags & SHGFI_ICON) == 0)
        {
            return IntPtr.Zero;
        }
        Icon icon = new Icon(directory ? SystemIcons.WinLogo : SystemIcons.Application, side, side);
        psfi.hIcon = icon.Handle;
        return new IntPtr(1);
    }
}
