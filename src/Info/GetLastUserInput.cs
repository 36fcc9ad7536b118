using System;
using System.Runtime.InteropServices;

/// <summary>
/// How long the user has left mouse and keyboard alone, from the system's last-input time.
/// Where the system has no such call (not Windows) the user counts as active.
/// </summary>
public static class GetLastUserInput
{
    [StructLayout(LayoutKind.Sequential)]
    public struct POINT
    {
        public int X;
        public int Y;
    }

    [StructLayout(LayoutKind.Sequential)]
    private struct LASTINPUTINFO
    {
        public uint cbSize;
        public uint dwTime;
    }

    [DllImport("user32.dll")]
    private static extern bool GetLastInputInfo(ref LASTINPUTINFO plii);

    /// <summary>Milliseconds since the last input.</summary>
    public static uint GetIdleTickCount()
    {
        if (Environment.OSVersion.Platform != PlatformID.Win32NT)
        {
            return 0;
        }
        LASTINPUTINFO info = new LASTINPUTINFO();
        info.cbSize = (uint)Marshal.SizeOf(info);
        if (!GetLastInputInfo(ref info))
        {
            return 0;
        }
        return (uint)Environment.TickCount - info.dwTime;
    }
}
