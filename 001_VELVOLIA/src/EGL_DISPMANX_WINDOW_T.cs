using System;
using System.Runtime.InteropServices;

namespace VELVOLIA
{
    /// <summary>
    /// The EGL_DISPMANX_WINDOW_T structure is required to set up rendering with DispManX natively.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct EGL_DISPMANX_WINDOW_T
    {
        /// <summary>
        /// The DispManX element to draw to.
        /// </summary>
        public IntPtr element;
        /// <summary>
        /// The width of the window.
        /// </summary>
        public int width;
        /// <summary>
        /// The height of the window.
        /// </summary>
        public int height;
    }
}
