/*
 * Calls glGetError from the GLESv2 library and eglGetDisplay from the EGL library through platform
 * invoke, printing each returned value to the console.
 */
using System;
using System.Runtime.InteropServices;

class Test
{ [ DllImport( "GLESv2", EntryPoint="glGetError" ) ]
  private static extern int glGetError();

  [ DllImport( "EGL", EntryPoint="eglGetDisplay" ) ]
  private static extern IntPtr eglGetDisplay( int d );

  public static void Main( String[] args )
  { Console.WriteLine( "getError() gives "+glGetError() );
    Console.WriteLine( "getDisplay(0) gives "+eglGetDisplay( 0 ) );
  }
}
