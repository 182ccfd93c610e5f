/*
 * Opens a full-screen, half-transparent DispmanX element through bcm_host, then wraps it in an EGL
 * window surface with an OpenGL ES 2 context. It checks GL by creating and deleting one vertex
 * shader, then clears the screen to magenta for 100 swapped frames. Every handle lives in a static
 * field so that Terminate can release whatever was created so far. Main follows a fixed order: EGL
 * display, initialise, choose config, bind API, context, DispmanX element, surface, make current.
 * Each failed step prints a message, calls Terminate and returns.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;

/// <summary>
/// All members are static: a single instance of the display, context and surface state exists per
/// process.
/// </summary>
public class ntcut
{
	//===========================================================
	//
	// Available defines
	//
	//===========================================================
	private const uint DISPMANX_PROTECTION_MAX = 15;
	/// <summary>
	/// Only DISPMANX_PROTECTION_NONE is used, when the element is added.
	/// </summary>
	private const uint DISPMANX_PROTECTION_NONE = 0;
	private const uint DISPMANX_PROTECTION_HDCP = 11;

	private const uint DISPMANX_FLAGS_ALPHA_FROM_SOURCE = 0;
	/// <summary>
	/// A fixed alpha mode applies the opacity value in VC_DISPMANX_ALPHA_T to every pixel of the
	/// element; MakeDISPMANXWindowElement uses this mode.
	/// </summary>
	private const uint DISPMANX_FLAGS_ALPHA_FIXED_ALL_PIXELS = 1;
	private const uint DISPMANX_FLAGS_ALPHA_FIXED_NON_ZERO = 2;
	private const uint DISPMANX_FLAGS_ALPHA_FIXED_EXCEED_0X07 = 3;
	/// <summary>
	/// The premultiply and mix flags sit above bit 15, so they can be ORed with one of the low mode
	/// values 0 to 3.
	/// </summary>
	private const uint DISPMANX_FLAGS_ALPHA_PREMULT = (1 << 16);
	private const uint DISPMANX_FLAGS_ALPHA_MIX = (1 << 17);

	/// <summary>
	/// Rotations occupy the low bits and the flips are separate high bits, so a flip can be ORed
	/// with a rotation.
	/// </summary>
	private const uint DISPMANX_NO_ROTATE = 0;
	private const uint DISPMANX_ROTATE_90 = 1;
	private const uint DISPMANX_ROTATE_180 = 2;
	private const uint DISPMANX_ROTATE_270 = 3;
	private const uint DISPMANX_FLIP_HRIZ = (1 << 16);
	private const uint DISPMANX_FLIP_VERT = (1 << 17);

	/// <summary>
	/// EGL calls that return int report failure as EGL_FALSE, and Main compares each result against
	/// it.
	/// </summary>
	private const int EGL_FALSE = 0;
	private const int EGL_TRUE = 1;

	/// <summary>
	/// These are static fields rather than const because C# does not allow IntPtr constants; the
	/// NO_ values are compared against handles returned by EGL.
	/// </summary>
	private static IntPtr EGL_DEFAULT_DISPLAY = (IntPtr)0;
	private static IntPtr EGL_NO_CONTEXT = (IntPtr)0;
	private static IntPtr EGL_NO_DISPLAY = (IntPtr)0;
	private static IntPtr EGL_NO_SURFACE = (IntPtr)0;

	/// <summary>
	/// These attribute ids appear both in attribute_list and in the query table of
	/// ShowConfiguration.
	/// </summary>
	private const int EGL_BUFFER_SIZE = 0x3020;
	private const int EGL_ALPHA_SIZE = 0x3021;
	private const int EGL_BLUE_SIZE = 0x3022;
	private const int EGL_GREEN_SIZE = 0x3023;
	private const int EGL_RED_SIZE = 0x3024;
	private const int EGL_DEPTH_SIZE = 0x3025;
	private const int EGL_STENCIL_SIZE = 0x3026;
	private const int EGL_CONFIG_CAVEAT = 0x3027;
	private const int EGL_CONFIG_ID = 0x3028;
	private const int EGL_LEVEL = 0x3029;
	private const int EGL_MAX_PBUFFER_HEIGHT = 0x302a;
	private const int EGL_MAX_PBUFFER_PIXELS = 0x302b;
	private const int EGL_MAX_PBUFFER_WIDTH = 0x302c;
	private const int EGL_NATIVE_RENDERABLE = 0x302d;
	private const int EGL_NATIVE_VISUAL_ID = 0x302e;
	private const int EGL_NATIVE_VISUAL_TYPE = 0x302f;
	private const int EGL_SAMPLES = 0x3031;
	private const int EGL_SAMPLE_BUFFERS = 0x3032;
	private const int EGL_SURFACE_TYPE = 0x3033;
	private const int EGL_TRANSPARENT_TYPE = 0x3034;
	private const int EGL_TRANSPARENT_BLUE_VALUE = 0x3035;
	private const int EGL_TRANSPARENT_GREEN_VALUE = 0x3036;
	private const int EGL_TRANSPARENT_RED_VALUE = 0x3037;
	/// <summary>
	/// EGL_NONE terminates every attribute list passed to EGL.
	/// </summary>
	private const int EGL_NONE = 0x3038;
	private const int EGL_BIND_TO_TEXTURE_RGB = 0x3039;
	private const int EGL_BIND_TO_TEXTURE_RGBA = 0x303a;
	private const int EGL_MIN_SWAP_INTERVAL = 0x303b;
	private const int EGL_MAX_SWAP_INTERVAL = 0x303c;
	private const int EGL_LUMINANCE_SIZE = 0x303d;
	private const int EGL_ALPHA_MASK_SIZE = 0x303e;
	private const int EGL_COLOR_BUFFER_TYPE = 0x303f;
	private const int EGL_RENDERABLE_TYPE = 0x3040;
	private const int EGL_MATCH_NATIVE_PIXMAP = 0x3041;
	private const int EGL_CONFORMANT = 0x3042;
	/// <summary>
	/// Paired with the value 2 in Main's context attribute list, this requests an OpenGL ES 2
	/// context.
	/// </summary>
	private const int EGL_CONTEXT_CLIENT_VERSION = 0x3098;

	/// <summary>
	/// Bit for the EGL_SURFACE_TYPE attribute, asking for configs that can render to a window.
	/// </summary>
	private const int EGL_WINDOW_BIT = 0x0004;

	private const uint GL_DEPTH_BUFFER_BIT = 0x00000100;
	private const uint GL_STENCIL_BUFFER_BIT = 0x00000400;
	private const uint GL_COLOR_BUFFER_BIT = 0x00004000;
	private const uint GL_FRAGMENT_SHADER = 0x8B30;
	/// <summary>
	/// Only the vertex shader type is used, for the shader test in Main.
	/// </summary>
	private const uint GL_VERTEX_SHADER = 0x8B31;

	//===========================================================
	//
	// Open bcm host library
	//
	//===========================================================
	[DllImport("bcm_host", EntryPoint = "bcm_host_init")]
	static extern void bcm_host_init();

	[DllImport("libbcm_host", EntryPoint = "bcm_host_deinit")]
	static extern void bcm_host_deinit();

	/// <summary>
	/// Writes the size in pixels of the given display into width and height; Main prints the int
	/// result but does not check it before using the size.
	/// </summary>
	[DllImport("libbcm_host", EntryPoint = "graphics_get_display_size")]
	static extern int graphics_get_display_size(UInt16 display_number, out UInt32 width, out UInt32 height);

	//===========================================================
	//
	// Open libraries
	//
	//===========================================================
	[DllImport("bcm_host", EntryPoint = "vc_dispmanx_display_open")]
	static extern IntPtr vc_dispmanx_display_open(UInt32 device);
	[DllImport("bcm_host", EntryPoint = "vc_dispmanx_display_close")]
	static extern int vc_dispmanx_display_close(IntPtr display);
	[DllImport("bcm_host", EntryPoint = "vc_dispmanx_update_start")]
	static extern IntPtr vc_dispmanx_update_start(int priority);
	[DllImport("bcm_host", EntryPoint = "vc_dispmanx_update_submit_sync")]
	static extern int vc_dispmanx_update_submit_sync(IntPtr update);
	/// <summary>
	/// The ref struct parameters are passed to native code as pointers to the caller's rectangles
	/// and alpha settings.
	/// </summary>
	[DllImport("bcm_host", EntryPoint = "vc_dispmanx_element_add")]
	static extern IntPtr vc_dispmanx_element_add(IntPtr update, IntPtr display, int layer, ref VC_RECT_T dest_rect, IntPtr src, ref VC_RECT_T src_rect, UInt32 protection, ref VC_DISPMANX_ALPHA_T alpha, IntPtr clamp, UInt32 transform);
	[DllImport("bcm_host", EntryPoint = "vc_dispmanx_element_remove")]
	static extern int vc_dispmanx_element_remove(IntPtr update, IntPtr element);

	[DllImport("libEGL", EntryPoint = "eglGetDisplay")]
	static extern IntPtr eglGetDisplay(IntPtr display_id);
	[DllImport("libEGL", EntryPoint = "eglBindAPI")]
	static extern int eglBindAPI(UInt32 api);
	[DllImport("libEGL", EntryPoint = "eglInitialize")]
	static extern int eglInitialize(IntPtr dpy, out int major, out int minor);
	[DllImport("libEGL", EntryPoint = "eglTerminate")]
	static extern int eglTerminate(IntPtr dpy);
	[DllImport("libEGL", EntryPoint = "eglGetConfigs")]
	static extern int eglGetConfigs(IntPtr dpy, IntPtr[] configs, int config_size, out int num_config);
	[DllImport("libEGL", EntryPoint = "eglChooseConfig")]
	static extern int eglChooseConfig(IntPtr dpy, int[] attrib_list, IntPtr[] configs, int config_size, out int num_config);
	[DllImport("libEGL", EntryPoint = "eglGetConfigAttrib")]
	static extern int eglGetConfigAttrib(IntPtr dpy, IntPtr config, int attribute, out int value);
	/// <summary>
	/// The native window struct is passed by reference, so EGL receives a pointer to the element
	/// handle and size.
	/// </summary>
	[DllImport("libEGL", EntryPoint = "eglCreateWindowSurface")]
	static extern IntPtr eglCreateWindowSurface(IntPtr dpy, IntPtr config, ref EGL_DISPMANX_WINDOW_T win, Int32[] attrib_list);
	[DllImport("libEGL", EntryPoint = "eglDestroySurface")]
	static extern int eglDestroySurface(IntPtr dpy, IntPtr surface);
	[DllImport("libEGL", EntryPoint = "eglCreateContext")]
	static extern IntPtr eglCreateContext(IntPtr dpy, IntPtr config, IntPtr share_context, Int32[] attrib_list);
	[DllImport("libEGL", EntryPoint = "eglDestroyContext")]
	static extern int eglDestroyContext(IntPtr dpy, IntPtr ctx);
	[DllImport("libEGL", EntryPoint = "eglMakeCurrent")]
	static extern int eglMakeCurrent(IntPtr dpy, IntPtr surface_draw, IntPtr surface_read, IntPtr ctx);
	[DllImport("libEGL", EntryPoint = "eglSwapBuffers")]
	static extern int eglSwapBuffers(IntPtr dpy, IntPtr surface);

	[DllImport("libGLESv2", EntryPoint = "glGetError")]
	static extern UInt32 glGetError();
	[DllImport("libGLESv2", EntryPoint = "glClear")]
	static extern void glClear(UInt32 mask);
	[DllImport("libGLESv2", EntryPoint = "glClearColor")]
	static extern void glClearColor(float red, float green, float blue, float alpha);
	[DllImport("libGLESv2", EntryPoint = "glCreateProgram")]
	static extern IntPtr glCreateProgram();
	[DllImport("libGLESv2", EntryPoint = "glCreateShader")]
	static extern IntPtr glCreateShader(UInt32 type);
	[DllImport("libGLESv2", EntryPoint = "glDeleteShader")]
	static extern void glDeleteShader(IntPtr shader);

	//===========================================================
	//
	// Internal local values
	//
	//===========================================================
	static IntPtr display = (IntPtr)0;
	/// <summary>
	/// Filled by eglInitialize and only printed.
	/// </summary>
	static int majorversion = 0;
	static int minorversion = 0;
	/// <summary>
	/// Set only after eglInitialize succeeds, so that Terminate calls eglTerminate just when there
	/// is something to end.
	/// </summary>
	static bool initialised = false;
	static IntPtr context = (IntPtr)0;
	/// <summary>
	/// Static so they can be passed by ref to vc_dispmanx_element_add; dst_rect is in pixels and
	/// src_rect in 16.16 fixed point.
	/// </summary>
	static VC_RECT_T dst_rect,src_rect;
	static IntPtr dispman_display = (IntPtr)0;
	/// <summary>
	/// Holds the most recent update handle; MakeDISPMANXWindowElement and Terminate each start a
	/// fresh one.
	/// </summary>
	static IntPtr dispman_update = (IntPtr)0;
	static IntPtr dispman_element = (IntPtr)0;
	/// <summary>
	/// Filled by MakeDISPMANXWindowElement and passed by reference to eglCreateWindowSurface.
	/// </summary>
	static EGL_DISPMANX_WINDOW_T nativewindow;
	static IntPtr surface = (IntPtr)0;

	//===========================================================
	//
	// Attribute list
	//
	//===========================================================
	static Int32[] attribute_list =
	{
		EGL_RED_SIZE, 8, 
		EGL_GREEN_SIZE, 8,
		EGL_BLUE_SIZE, 8,
		EGL_ALPHA_SIZE,8,
		EGL_SURFACE_TYPE,EGL_WINDOW_BIT,
		EGL_NONE
	};

	//===========================================================
	//
	// Native window
	//
	//===========================================================
	public struct EGL_DISPMANX_WINDOW_T
	{
		/// <summary>
		/// Native handle returned by vc_dispmanx_element_add; the field order must match the native
		/// struct, since the struct is passed by ref.
		/// </summary>
		public IntPtr element;
		/// <summary>
		/// Width and height are in pixels and copy the display size.
		/// </summary>
		public Int32 width;
		public Int32 height;
	}

	//===========================================================
	//
	// DISPMANX things
	//
	//===========================================================
	private struct VC_DISPMANX_ALPHA_T
	{
		/// <summary>
		/// Holds one of the DISPMANX_FLAGS_ALPHA values.
		/// </summary>
		public UInt32 flags;
		// /* 0->255 */
		public UInt32 opacity;
		/// <summary>
		/// Left zero here, so no mask resource is passed.
		/// </summary>
		public IntPtr mask;
	}

	/// <summary>
	/// Serves both as the destination rectangle in pixels and as the source rectangle in 16.16
	/// fixed point.
	/// </summary>
	private struct VC_RECT_T
	{
		public Int32 x;
		public Int32 y;
		public Int32 width;
		public Int32 height;
	}

	//===========================================================
	//
	// Exit cleanly
	//
	//===========================================================
	static void Terminate()
	{
		// Unbinds the context and surface from the thread first so they are no longer current when
		// destroyed. Release then runs in reverse order of creation: EGL objects, then
		// eglTerminate, then the DispmanX element, then the display. Each handle is reset to zero,
		// so a repeated call skips what is already gone.
		eglMakeCurrent(display,EGL_NO_SURFACE,EGL_NO_SURFACE,EGL_NO_CONTEXT);

		if (surface != (IntPtr)0)
		{
			eglDestroySurface(display,surface);
			surface = (IntPtr)0;
		}

		if (context != (IntPtr)0)
		{
			eglDestroyContext(display,context);
			context = (IntPtr)0;
		}

		if (initialised)
		{
			eglTerminate(display);
			initialised = false;
		}

		if (dispman_element != (IntPtr)0)
		{
			// Removing an element needs its own update transaction, submitted synchronously with
			// the same priority 10 used when the element was added.
			dispman_update = vc_dispmanx_update_start(10);
			vc_dispmanx_element_remove(dispman_update,dispman_element);
			vc_dispmanx_update_submit_sync(dispman_update);
			dispman_element = (IntPtr)0;
		}

		if (dispman_display != (IntPtr)0)
		{
			vc_dispmanx_display_close(dispman_display);
			dispman_display = (IntPtr)0;
		}
	}

	/// <summary>
	/// Prints each attribute of config. When lastconfig differs, only values that changed from
	/// lastconfig are printed; when both are the same, only non-zero values are printed. Main
	/// passes the same config twice, so a red size of 8 prints as "  EGL_RED_SIZE: 8" and a depth
	/// size of 0 is skipped.
	/// </summary>
	static void ShowConfiguration(IntPtr lastconfig, IntPtr config)
	{
		// options and names are read by the same index, so an added attribute needs an entry at
		// the same position in both arrays.
		Int32[] options = 
		{
			EGL_BUFFER_SIZE, 
			EGL_ALPHA_SIZE, 
			EGL_BLUE_SIZE, 
			EGL_GREEN_SIZE, 
			EGL_RED_SIZE, 
			EGL_DEPTH_SIZE, 
			EGL_STENCIL_SIZE, 
			EGL_CONFIG_CAVEAT, 
			EGL_CONFIG_ID, 
			EGL_LEVEL, 
			EGL_MAX_PBUFFER_HEIGHT, 
			EGL_MAX_PBUFFER_PIXELS, 
			EGL_MAX_PBUFFER_WIDTH, 
			EGL_NATIVE_RENDERABLE, 
			EGL_NATIVE_VISUAL_ID, 
			EGL_NATIVE_VISUAL_TYPE, 
			EGL_SAMPLES, 
			EGL_SAMPLE_BUFFERS, 
			EGL_SURFACE_TYPE, 
			EGL_TRANSPARENT_TYPE, 
			EGL_TRANSPARENT_BLUE_VALUE, 
			EGL_TRANSPARENT_GREEN_VALUE, 
			EGL_TRANSPARENT_RED_VALUE, 
			EGL_NONE, 
			EGL_BIND_TO_TEXTURE_RGB, 
			EGL_BIND_TO_TEXTURE_RGBA, 
			EGL_MIN_SWAP_INTERVAL, 
			EGL_MAX_SWAP_INTERVAL, 
			EGL_LUMINANCE_SIZE, 
			EGL_ALPHA_MASK_SIZE, 
			EGL_COLOR_BUFFER_TYPE, 
			EGL_RENDERABLE_TYPE, 
			EGL_MATCH_NATIVE_PIXMAP, 
			EGL_CONFORMANT 
		};
		string[] names = 
		{
			"EGL_BUFFER_SIZE",
			"EGL_ALPHA_SIZE",
			"EGL_BLUE_SIZE",
			"EGL_GREEN_SIZE",
			"EGL_RED_SIZE",
			"EGL_DEPTH_SIZE",
			"EGL_STENCIL_SIZE",
			"EGL_CONFIG_CAVEAT",
			"EGL_CONFIG_ID",
			"EGL_LEVEL",
			"EGL_MAX_PBUFFER_HEIGHT",
			"EGL_MAX_PBUFFER_PIXELS",
			"EGL_MAX_PBUFFER_WIDTH",
			"EGL_NATIVE_RENDERABLE",
			"EGL_NATIVE_VISUAL_ID",
			"EGL_NATIVE_VISUAL_TYPE",
			"EGL_SAMPLES",
			"EGL_SAMPLE_BUFFERS",
			"EGL_SURFACE_TYPE",
			"EGL_TRANSPARENT_TYPE",
			"EGL_TRANSPARENT_BLUE_VALUE",
			"EGL_TRANSPARENT_GREEN_VALUE",
			"EGL_TRANSPARENT_RED_VALUE",
			"EGL_NONE",
			"EGL_BIND_TO_TEXTURE_RGB",
			"EGL_BIND_TO_TEXTURE_RGBA",
			"EGL_MIN_SWAP_INTERVAL",
			"EGL_MAX_SWAP_INTERVAL",
			"EGL_LUMINANCE_SIZE",
			"EGL_ALPHA_MASK_SIZE",
			"EGL_COLOR_BUFFER_TYPE",
			"EGL_RENDERABLE_TYPE",
			"EGL_MATCH_NATIVE_PIXMAP",
			"EGL_CONFORMANT "
		};
		for (int i=0;i<options.Length;i++)
		{
			int value,lastvalue;
			eglGetConfigAttrib(display,config,options[i],out value);
			// The loop body always ends in a break, so it runs once and serves as a block that
			// each skip condition can leave early.
			for (;;)
			{
				if (lastconfig != config)
				{
					eglGetConfigAttrib(display,lastconfig,options[i],out lastvalue);
					if (lastvalue==value) break; // same as before
				}
				else if (value == 0) // Either 'NONE' or 'omit this entry' - doesn't matter because the answer will be '0' anyway
				{
					break;
				}
				// Reached only when the value differs from lastconfig or, for the same config, is
				// non-zero.
				System.Console.WriteLine("  "+names[i]+": "+value.ToString());
				break;
			}
		}
	}

	/// <summary>
	/// Covers the whole display with one element on layer 0 of display 0. The source rectangle uses
	/// 16.16 fixed point, so a width of 1920 becomes 1920 &lt;&lt; 16 = 125829120. A size above
	/// 32767 would overflow Int32 in that shift.
	/// </summary>
	static void MakeDISPMANXWindowElement(UInt32 display_width, UInt32 display_height)
	{
		dst_rect.x = 0;
		dst_rect.y = 0;
		dst_rect.width = (Int32)display_width;
		dst_rect.height = (Int32)display_height;

		src_rect.x = 0;
		src_rect.y = 0;
		src_rect.width = ((Int32)display_width) << 16;
		src_rect.height = ((Int32)display_height) << 16;

		dispman_display = vc_dispmanx_display_open(0);
		// The element is added inside this update and does not take effect until the update is
		// submitted.
		dispman_update = vc_dispmanx_update_start(10);

		VC_DISPMANX_ALPHA_T dispmanx_alpha = new VC_DISPMANX_ALPHA_T();
		dispmanx_alpha.flags = DISPMANX_FLAGS_ALPHA_FIXED_ALL_PIXELS;
		// Opacity runs from 0 to 255, so 128 lets about half of whatever lies beneath show
		// through.
		dispmanx_alpha.opacity = 128; // semi-transparent
		dispmanx_alpha.mask = (IntPtr)0;

		dispman_element = vc_dispmanx_element_add(
			dispman_update,
			dispman_display,
			0,
			ref dst_rect,
			(IntPtr)0,
			ref src_rect,
			DISPMANX_PROTECTION_NONE,
			ref dispmanx_alpha,
			(IntPtr)0,
			DISPMANX_NO_ROTATE
		);

		// Must be filled before Main calls eglCreateWindowSurface, which reads this struct.
		nativewindow.element = dispman_element;
		nativewindow.width = (Int32)display_width;
		nativewindow.height = (Int32)display_height;


		// Submitting synchronously means the element exists by the time this method returns.
		vc_dispmanx_update_submit_sync(dispman_update);
	}

	/// <summary>
	/// Each step needs the results of the one before it, so a failure stops the run at that point
	/// after Terminate.
	/// </summary>
	public static void Main(string[] args)
	{
		UInt32 display_width, display_height;
		
		System.Console.WriteLine("Starting ntcut");
		bcm_host_init();
		UInt32 error = glGetError();
		// The result is printed but not checked; the returned size is used later for the element
		// and native window.
		Int32 result = graphics_get_display_size(0,out display_width,out display_height	);
		System.Console.WriteLine("graphics_get_display_size result = "+result.ToString());
		System.Console.WriteLine("Display width = "+display_width+", display height = "+display_height);

		display = eglGetDisplay(EGL_DEFAULT_DISPLAY);

		if (display == EGL_NO_DISPLAY)
		{
			System.Console.WriteLine("Failed to get display");
			Terminate();
			return; // probably all preventable problems, but better safe than sorry
		}
		// The handle is cast to int only for printing.
		System.Console.WriteLine("Got display => "+((int)display).ToString());

		result = eglInitialize(display,out majorversion,out minorversion);
		if (result == EGL_FALSE)
		{
			System.Console.WriteLine("Failed to initialise EGL");
			Terminate();
			return; // probably all preventable problems, but better safe than sorry
		}
		System.Console.WriteLine("EGL version is "+majorversion.ToString()+"."+minorversion.ToString());
		// Set here so that every later failure path also ends EGL in Terminate.
		initialised = true;

		// The array has room for one config, so eglChooseConfig writes at most the first match,
		// and num_configs reports how many it wrote.
		IntPtr[] configs = new IntPtr[1];
		Int32 num_configs = -1;
		result = eglChooseConfig(display,attribute_list,configs,1,out num_configs);
		if (result == EGL_FALSE)
		{
			System.Console.WriteLine("Failed to get configuration");
			Terminate();
			return;
		}

		System.Console.WriteLine("number of configs = "+ num_configs);
		ShowConfiguration(configs[0],configs[0]);

		// EGL creates contexts for the API bound at the time, so the bind has to come before
		// eglCreateContext.
		result = eglBindAPI(0x30A0);
		if (result == EGL_FALSE)
		{
			System.Console.WriteLine("Failed to bind api");
			Terminate();
			return;
		}

		// The attribute list asks for client version 2 and ends with EGL_NONE.
		context = eglCreateContext(display,configs[0],EGL_NO_CONTEXT,new Int32[] { EGL_CONTEXT_CLIENT_VERSION, 2, EGL_NONE });
		if (context == EGL_NO_CONTEXT)
		{
			System.Console.WriteLine("Failed to create context");
			Terminate();
			return;
		}
		System.Console.WriteLine("context created => "+((int)context).ToString());

		// The DispmanX element and nativewindow must exist before the surface, since the surface
		// is created over that native window.
		MakeDISPMANXWindowElement(display_width,display_height);
		surface = eglCreateWindowSurface(display,configs[0],ref nativewindow,null);
		if (surface == EGL_NO_SURFACE)
		{
			System.Console.WriteLine("Failed to create surface");
			Terminate();
			return;
		}

		// Binds the context and surface to the calling thread; the GL calls that follow act on
		// this context.
		result=eglMakeCurrent(display,surface,surface,context);
		if (result == EGL_FALSE)
		{
			System.Console.WriteLine("Couldn't make new surface current");
			Terminate();
			return;
		}

		// The shader is created only to test that GL works with the current context, and it is
		// deleted right away.
		IntPtr shader = glCreateShader(GL_VERTEX_SHADER);
		error = glGetError();
		System.Console.WriteLine("Attempted to make shader => "+((int)shader).ToString());
		System.Console.WriteLine("error reported is "+error.ToString());
		if (shader==((IntPtr)0))
		{
			System.Console.WriteLine("failed to make shader");
		}
		else
		{
			glDeleteShader(shader);
		}


		Thread.Sleep(1000*2); // wait for two seconds to see the colours

		// The post-decrement test runs the body for frames 100 down to 1, which is 100 times.
		int frames = 100;
		while (frames-->0)
		{
			// plain magenta
			glClearColor(1f,0f,1f,1f);
			glClear(GL_COLOR_BUFFER_BIT);
			// Presents the cleared back buffer; the result is not checked.
			eglSwapBuffers(display,surface);
		}

		Thread.Sleep(1000*2); // wait for two seconds to see the colours

		// Cleanup
		System.Console.WriteLine("Cleanup");
		// Terminate releases EGL and DispmanX objects before bcm_host_deinit, which comes last.
		Terminate();

		bcm_host_deinit();
		System.Console.WriteLine("Finished ntcut");
	}

}
