/*
 * Declares the shell structure and native calls for getting a file's icon from Windows and freeing
 * its handle. Shfileinfo's field order and fixed string sizes follow the native SHFILEINFO layout,
 * which sequential marshalling depends on.
 */
using System;
using System.Runtime.InteropServices;

namespace rennoRel.FileHandling
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct Shfileinfo
    {
        public IntPtr hIcon;
        public int iIcon;
        public uint dwAttributes;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string szDisplayName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
        public string szTypeName;
    }

    class Win32
    {
        [DllImport("shell32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, ref Shfileinfo psfi, uint cbSizeFileInfo, uint uFlags);

        [DllImport("user32.dll")]
        public static extern bool DestroyIcon(IntPtr hIcon);
    }
}
