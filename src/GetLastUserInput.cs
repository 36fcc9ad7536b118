using System;
using System.Runtime.InteropServices;

/// <summary>
/// The user's idle time since the last keyboard or mouse input (user32), read by the main
/// window's away and lock timer.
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

    /// <summary>
    /// Milliseconds since the last input.
    /// </summary>
    public static uint GetIdleTickCount()
    {
        LASTINPUTINFO info = new LASTINPUTINFO { cbSize = (uint)Marshal.SizeOf(typeof(LASTINPUTINFO)) };
        GetLastInputInfo(ref info);
        return (uint)Environment.TickCount - info.dwTime;
    }
}
