/*
 * Wraps a few OpenGL ES 2 calls. The constructor records the requested size on the window and
 * initialises it, throwing if that fails. SetAttribValue stores the attribute location that vertex
 * positions are fed to, which stays 0 until it is called. Clear fills colour and depth, and
 * DrawUserPrimitives hands a float array to GL as positions and draws it.
 */
using System;
using System.Runtime.InteropServices;

namespace VELVOLIA
{
	public class GraphicsDevice
	{
		const uint GL_FLOAT=0x1406;
		const uint GL_DEPTH_BUFFER_BIT=0x00000100;
		const uint GL_COLOR_BUFFER_BIT=0x00004000;
		[DllImport("libGLESv2", EntryPoint="glClearColor")]
		static extern void glClearColor(float red, float green, float blue, float alpha);
		[DllImport("libGLESv2", EntryPoint="glClear")]
		static extern void glClear(uint mask);
		[DllImport("libGLESv2", EntryPoint="glVertexAttribPointer")]
		static extern void glVertexAttribPointer(uint indx, int size, uint type, char normalized, int stride, IntPtr ptr);
		[DllImport("libGLESv2", EntryPoint="glEnableVertexAttribArray")]
		static extern void glEnableVertexAttribArray(uint index);
		[DllImport("libGLESv2", EntryPoint="glDrawArrays")]
		static extern void glDrawArrays(uint mode, int first, int count);
		int attribute_v_position;

		public GraphicsDevice(bool iswindowed,int width,int height,SurfaceFormat backbufferformat,DepthFormat depthstencilformat,GameWindow window)
		{
			window.ScreenWidth=width;
			window.ScreenHeight=height;
			if(!window.GameWindowInitialize(height,width))
			{
				throw new Exception("GameWindow could not be initialised");
			}
		}
		internal void SetAttribValue(int position,int normal,int texcoord,int color,int texcoordLoc)
		{
			attribute_v_position=position;
		}
		public void Clear(float red,float green,float blue,float alpha)
		{
			glClearColor(red,green,blue,alpha);
			glClear(GL_COLOR_BUFFER_BIT|GL_DEPTH_BUFFER_BIT);
		}
		// Draws the vertex positions, three floats (x, y, z) a vertex, as primitives of the given type.
		public void DrawUserPrimitives(PrimitiveType primitiveType,float[] positions)
		{
			// Pinned so the garbage collector can't move the array while GL holds its address;
			// glDrawArrays reads that client memory during the call, so the pin is released only
			// afterwards, in finally even if a call throws.
			GCHandle pinned=GCHandle.Alloc(positions,GCHandleType.Pinned);
			try
			{
				// Three floats a vertex, not normalised, with stride 0 meaning tightly packed.
				glVertexAttribPointer((uint)attribute_v_position,3,GL_FLOAT,(char)0,0,pinned.AddrOfPinnedObject());
				glEnableVertexAttribArray((uint)attribute_v_position);
				// The enum value goes straight through as the GL mode, so PrimitiveType's values
				// must match GL's. Integer division gives the vertex count: 9 floats draw 3
				// vertices, and one or two trailing floats are ignored.
				glDrawArrays((uint)primitiveType,0,positions.Length/3);
			}
			finally
			{
				pinned.Free();
			}
		}
	}
}
