/*
 * Calls native glGetError from the GLESv2 library through P/Invoke and prints the returned code.
 */
using System;
using System.Runtime.InteropServices;

internal class Test {

	[DllImport("GLESv2", EntryPoint="glGetError")]
    private static extern int glGetError();
    
    public static void Main(string[] args) {

    	Console.WriteLine("getError() gives " + glGetError());
    }

}
