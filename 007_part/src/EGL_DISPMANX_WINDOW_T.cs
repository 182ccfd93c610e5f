using System;
using System.Runtime.InteropServices;


// probably should be a class rather than struct.
[StructLayout(LayoutKind.Sequential)]
public struct EGL_DISPMANX_WINDOW_T {
  /// <summary>
  /// Keep this field order; eglCreateWindowSurface reads this layout by reference.
  /// </summary>
  public IntPtr element;
  /// <summary>
  /// Matches the dispmanx destination rectangle size.
  /// </summary>
  public int width;
  public int height;
}
