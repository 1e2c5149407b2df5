using System.Runtime.InteropServices;

namespace Sumo
{
    public static class NativeMethods
    {
        /// <summary>
        /// The Win32 RECT, as the DWM structures carry it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }
    }
}
