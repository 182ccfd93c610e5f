using System;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential)]
public struct EGL_DISPMANX_WINDOW_T
{
    public IntPtr element;
    public int width;
    public int height;
}
