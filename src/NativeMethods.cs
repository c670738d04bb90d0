using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace Misterio
{
    /// <summary>
    /// The user32 and shell32 calls the panel makes on other programs' windows.
    /// </summary>
    internal static class NativeMethods
    {
        internal const int GWL_EXSTYLE = -20;
        internal const int WS_EX_TOOLWINDOW = 0x00000080;

        internal enum hWndInsertAfter
        {
            HWND_TOP = 0,
            HWND_BOTTOM = 1,
            HWND_TOPMOST = -1,
            HWND_NOTOPMOST = -2
        }

        [Flags]
        internal enum uFlags : uint
        {
            SWP_NOSIZE = 0x0001,
            SWP_NOMOVE = 0x0002,
            SWP_NOACTIVATE = 0x0010
        }

        [Flags]
        internal enum fsModifiers : uint
        {
            MOD_ALT = 0x0001,
            MOD_CONTROL = 0x0002,
            MOD_SHIFT = 0x0004,
            MOD_NOREPEAT = 0x4000
        }

        internal enum WindowShowStyle : uint
        {
            Hide = 0,
            Show = 5
        }

        [Serializable]
        [StructLayout(LayoutKind.Sequential)]
        internal struct POINT
        {
            public int X;
            public int Y;
        }

        [Serializable]
        [StructLayout(LayoutKind.Sequential)]
        internal struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        /// <summary>
        /// The WINDOWPLACEMENT that user32 reads and writes.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential)]
        internal struct NativePlacement
        {
            public int length;
            public int flags;
            public int showCmd;
            public POINT ptMinPosition;
            public POINT ptMaxPosition;
            public RECT rcNormalPosition;
        }

        /// <summary>
        /// A hidden window's placement and its program's mute state before hiding. A bool? cannot
        /// be marshalled, so only Placement goes to user32.
        /// </summary>
        [Serializable]
        internal struct WINDOWPLACEMENT
        {
            public NativePlacement Placement;
            /// <summary>
            /// Null where no mute state was stored.
            /// </summary>
            public bool? IsMuted;
        }

        internal delegate bool EnumWindowsProc(IntPtr hWnd, IntPtr lParam);

        [DllImport("user32.dll")]
        internal static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

        [DllImport("user32.dll")]
        internal static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll", EntryPoint = "SetWindowPos")]
        private static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, uFlags uFlags);

        /// <summary>
        /// hWndInsertAfter is a window handle, so it is passed pointer-sized.
        /// </summary>
        internal static bool SetWindowPos(IntPtr hWnd, hWndInsertAfter hWndInsertAfter, int X, int Y, int cx, int cy, uFlags uFlags)
        {
            return SetWindowPos(hWnd, (IntPtr)(int)hWndInsertAfter, X, Y, cx, cy, uFlags);
        }

        [DllImport("user32.dll")]
        internal static extern bool RegisterHotKey(IntPtr hWnd, int id, fsModifiers fsModifiers, uint vk);

        [DllImport("user32.dll")]
        internal static extern bool UnregisterHotKey(IntPtr hWnd, int id);

        [DllImport("user32.dll")]
        internal static extern uint GetWindowThreadProcessId(IntPtr hWnd, out int lpdwProcessId);

        [DllImport("user32.dll", EntryPoint = "GetWindowPlacement")]
        private static extern bool GetWindowPlacement(IntPtr hWnd, ref NativePlacement lpwndpl);

        [DllImport("user32.dll", EntryPoint = "SetWindowPlacement")]
        private static extern bool SetWindowPlacement(IntPtr hWnd, ref NativePlacement lpwndpl);

        internal static bool GetWindowPlacement(IntPtr hWnd, ref WINDOWPLACEMENT lpwndpl)
        {
            lpwndpl.Placement.length = Marshal.SizeOf(typeof(NativePlacement));
            return GetWindowPlacement(hWnd, ref lpwndpl.Placement);
        }

        internal static bool SetWindowPlacement(IntPtr hWnd, ref WINDOWPLACEMENT lpwndpl)
        {
            lpwndpl.Placement.length = Marshal.SizeOf(typeof(NativePlacement));
            return SetWindowPlacement(hWnd, ref lpwndpl.Placement);
        }

        [DllImport("user32.dll")]
        internal static extern bool ShowWindow(IntPtr hWnd, WindowShowStyle nCmdShow);

        [DllImport("user32.dll")]
        internal static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        internal static extern IntPtr GetForegroundWindow();

        [DllImport("user32.dll")]
        internal static extern int GetWindowTextLength(IntPtr hWnd);

        [DllImport("user32.dll")]
        internal static extern int GetWindowText(IntPtr hWnd, StringBuilder lpString, int nMaxCount);

        [DllImport("user32.dll")]
        internal static extern bool EnumWindows(EnumWindowsProc lpEnumFunc, IntPtr lParam);

        [DllImport("user32.dll")]
        internal static extern bool IsWindowVisible(IntPtr hWnd);

        [DllImport("user32.dll")]
        internal static extern bool DestroyIcon(IntPtr hIcon);

        [DllImport("shell32.dll")]
        internal static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, out Native.SHFILEINFO psfi, uint cbFileInfo, uint uFlags);

        internal static bool HasFlag(Keys keys, Keys flag)
        {
            return (keys & flag) == flag;
        }
    }

    internal static class Native
    {
        [StructLayout(LayoutKind.Sequential)]
        internal struct SHFILEINFO
        {
            public IntPtr hIcon;
            public int iIcon;
            public uint dwAttributes;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szDisplayName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            public string szTypeName;

            internal SHFILEINFO(bool b)
            {
                hIcon = IntPtr.Zero;
                iIcon = 0;
                dwAttributes = 0;
                szDisplayName = "";
                szTypeName = "";
            }
        }

        internal static readonly uint SizeOfSHFILEINFO = (uint)Marshal.SizeOf(typeof(SHFILEINFO));
    }
}
