/*
 * Calls glGetError and eglGetDisplay(0) through P/Invoke into the native GLES 2 and EGL libraries,
 * then prints each returned value to the console.
 */
using System;
using System.Runtime.InteropServices;

class Test
{
    [DllImport("libGLESv2.so", EntryPoint = "glGetError")]
    static extern int glGetError();

    [DllImport("libEGL.so", EntryPoint = "eglGetDisplay")]
    static extern IntPtr eglGetDisplay(int d);

    public static void Main (string[] args)
    {
        Console.WriteLine("getError() gives " + glGetError());

        Console.WriteLine("getDisplay(0) gives " + eglGetDisplay(0));
    }
}
