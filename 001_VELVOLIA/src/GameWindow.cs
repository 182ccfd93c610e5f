/*
 * Creates an OpenGL ES 2 rendering surface on the dispmanx display layer through EGL and releases
 * it again. GameWindowInitialize runs a fixed chain of steps: get and initialise the EGL display,
 * choose a config, open a dispmanx display, add a full-size element, wrap it as an EGL window
 * surface, then create a context and make it current. Each step uses handles made by the earlier
 * ones, and any failure calls Terminate and returns false. Terminate and RemoveElement release
 * those handles in reverse order. SwapBuffers presents frames in between.
 */
using System;
using System.Runtime.InteropServices;

namespace VELVOLIA
{
	public class GameWindow	
	{
		int screenwidth;
		int screenheight;

		/// <summary>
		/// Every handle field starts at zero, equal to these sentinels, so Terminate and
		/// RemoveElement can tell a handle that was never created by comparing it with zero.
		/// </summary>
		IntPtr EGL_DEFAULT_DISPLAY = (IntPtr)0;
		IntPtr EGL_NO_CONTEXT = (IntPtr)0;
		IntPtr EGL_NO_DISPLAY = (IntPtr)0;
		IntPtr EGL_NO_SURFACE = (IntPtr)0;
		/// <summary>
		/// Passed by ref to eglCreateWindowSurface, so it must hold the dispmanx element and size
		/// before that call.
		/// </summary>
		EGL_DISPMANX_WINDOW_T nativewindow = new EGL_DISPMANX_WINDOW_T();
		VC_RECT_T dst_rect = new VC_RECT_T();
		VC_RECT_T src_rect = new VC_RECT_T();
		IntPtr display = (IntPtr)0;
		IntPtr surface = (IntPtr)0;
		IntPtr context = (IntPtr)0;
		/// <summary>
		/// Set only after eglInitialize succeeds, so Terminate calls eglTerminate only for a
		/// display that was initialised. It is cleared afterwards so a repeated Terminate skips
		/// that step.
		/// </summary>
		bool EGLInitialised = false;
		const int EGL_FALSE = 0;
		const int EGL_NONE = 12344;
		const int EGL_CONTEXT_CLIENT_VERSION = 12440;
		const int EGL_DEPTH_SIZE = 0x3025;
		const uint EGL_OPENGL_ES_API = 0x30A0;
		const uint GL_CULL_FACE=0x0B44;
		const uint GL_COLOR_BUFFER_BIT=0x00004000;
		[DllImport("libGLESv2", EntryPoint="glGetError")]
		static extern int glGetError();
		[DllImport("libGLESv2", EntryPoint="glEnable")]
		static extern void glEnable(uint cap);
		[DllImport("libGLESv2", EntryPoint="glClear")]
		static extern void glClear(uint mask);
		[DllImport("libEGL", EntryPoint="eglGetDisplay")]
		static extern IntPtr eglGetDisplay(IntPtr display_id);
		[DllImport("libEGL", EntryPoint="eglInitialize")]
		static extern int eglInitialize(IntPtr dpy, out int major, out int minor);
		[DllImport("libEGL", EntryPoint="eglGetConfigs")]
		static extern int eglGetConfigs(IntPtr dpy, IntPtr[] configs, int config_size, out int num_config);
		[DllImport("libEGL", EntryPoint="eglChooseConfig")]
		static extern int eglChooseConfig(IntPtr dpy, int[] attrib_list, IntPtr[] configs, int config_size, out int num_config);
		[DllImport("libEGL", EntryPoint="eglCreateWindowSurface")]
		static extern IntPtr eglCreateWindowSurface(IntPtr dpy, IntPtr config, ref EGL_DISPMANX_WINDOW_T win, int[] attrib_list);
		[DllImport("libEGL", EntryPoint="eglCreateContext")]
		static extern IntPtr eglCreateContext(IntPtr dpy, IntPtr config, IntPtr share_context, int[] attrib_list);
		[DllImport("libEGL", EntryPoint="eglMakeCurrent")]
		static extern int eglMakeCurrent(IntPtr dpy, IntPtr surface_draw, IntPtr surface_read, IntPtr ctx);
		[DllImport("libEGL", EntryPoint="eglBindAPI")]
		static extern int eglBindAPI(uint api);
		[DllImport("libEGL", EntryPoint="eglDestroySurface")]
		static extern int eglDestroySurface (IntPtr dpy, IntPtr surface );
		[DllImport("libEGL", EntryPoint="eglSwapBuffers")]
		static extern int eglSwapBuffers (IntPtr dpy, IntPtr surface );
		[DllImport("libbcm_host", EntryPoint="vc_dispmanx_display_open")]
		static extern IntPtr vc_dispmanx_display_open(int x);
		[DllImport("libbcm_host", EntryPoint="vc_dispmanx_update_start")]
		static extern IntPtr vc_dispmanx_update_start(int x);
		[DllImport("libbcm_host", EntryPoint="vc_dispmanx_element_add")]
		static extern IntPtr vc_dispmanx_element_add(IntPtr dispman_update, IntPtr dispman_display, int layer, ref VC_RECT_T dst_rect, int src,
		       ref VC_RECT_T src_rect, int DISPMANX_PROTECTION_NONE, int alpha, int clamp, int transform);
		[DllImport("libbcm_host", EntryPoint="vc_dispmanx_update_submit_sync")]
		static extern void vc_dispmanx_update_submit_sync(IntPtr dispman_update);
		[DllImport("libbcm_host", EntryPoint="vc_dispmanx_element_remove")]
		static extern int vc_dispmanx_element_remove(IntPtr dispman_update, IntPtr dispman_element);
		[DllImport("libbcm_host", EntryPoint="vc_dispmanx_display_close")]
		static extern int vc_dispmanx_display_close(IntPtr dispman_display);
		[DllImport("libbcm_host", EntryPoint="bcm_host_init")]
		static extern void bcm_host_init();
		[DllImport("libEGL", EntryPoint="eglDestroyContext")]
		static extern int eglDestroyContext(IntPtr dpy, IntPtr ctx);
		[DllImport("libEGL", EntryPoint="eglTerminate")]
		static extern int eglTerminate(IntPtr dpy);
		/// <summary>
		/// Passed by ref to native code, so the field order x, y, width, height must stay as
		/// declared.
		/// </summary>
		struct VC_RECT_T
		{
		  public int x;
		  public int y;
		  public int width;
		  public int height;
		};
		IntPtr dispman_element;
		IntPtr dispman_display;
		IntPtr dispman_update;
		internal int ScreenWidth
		{
			set{screenwidth=value;}
		}
		internal int ScreenHeight
		{
			set{screenheight=value;}
		}
		/// <summary>
		/// Height comes before width in the parameter list. Returns true only once the context is
		/// current on the new surface. On false, Terminate has already released whatever was
		/// created up to the failing step.
		/// </summary>
		public bool GameWindowInitialize(int preferedheight, int preferedwidth)
		{
			int res;
			// Key/value attribute pairs ended by EGL_NONE, here asking for an OpenGL ES client
			// version 2 context.
			int[] context_attrs = { EGL_CONTEXT_CLIENT_VERSION, 2, EGL_NONE };
		    bcm_host_init();
		    Console.WriteLine("Starting initialisation");
		    Console.WriteLine("Getting Error");
		    glGetError();
		    Console.WriteLine("Getting default display");
		    display = eglGetDisplay(EGL_DEFAULT_DISPLAY);
		    if (display == EGL_NO_DISPLAY)
		    {
			Console.WriteLine("Couldn't \"get\" the default display");
			Terminate();
			return false;
		    }
		    Console.WriteLine("Got default display => " + display);
		    Console.WriteLine("Initialising EGL");
		    int major, minor;
		    res = eglInitialize(display, out major, out minor);
		    if (res == EGL_FALSE)
		    {
			Console.WriteLine("Couldn't initialise EGL");
			Terminate();
			return false;
		    }
		    EGLInitialised = true;
		    Console.WriteLine("Initialised EGL successfully, major = " + major + ", minor = " + minor);
		    Console.WriteLine("Checking supported configurations");
		    // Asks for configs with a depth buffer of at least 16 bits, ending with EGL_NONE.
		    int[] egl_config_attrs = 
		    {
			EGL_DEPTH_SIZE, 16,
			EGL_NONE
		    };
		    // Room for up to 20 configs; only configs[0] is used for the surface and the context.
		    IntPtr[] configs = new IntPtr[20];
		    int nr_of_configs;
		    res = eglGetConfigs(display, configs, 20, out nr_of_configs);
		    Console.WriteLine("Called eglChooseConfig, number of configs is " + nr_of_configs);
		    res = eglChooseConfig(display, egl_config_attrs, configs, 20, out nr_of_configs);
		    // A call that succeeds but finds zero matches also counts as failure, because
		    // configs[0] would otherwise be read with no valid config in it.
		    if (res == EGL_FALSE ||
			nr_of_configs <= 0)
		    {
			Console.WriteLine("Couldn't get a suitable configuration");
			Terminate();
			return false;
		    }
		    Console.WriteLine("Chosen a configuration");
		    res = eglBindAPI(EGL_OPENGL_ES_API);
		    Console.WriteLine("Setting native window pointer to the form window");
		    Console.WriteLine("Creating a display surface");
		    dst_rect.x = 0;
		    dst_rect.y = 0;
		    dst_rect.width = preferedwidth;
		    dst_rect.height = preferedheight;
		    src_rect.x = 0;
		    src_rect.y = 0;
		    // The dispmanx source rectangle is in fixed point with 16 fractional bits, so a width
		    // of 800 becomes 800 << 16 = 52428800.
		    src_rect.width = preferedwidth << 16;
		    src_rect.height = preferedheight << 16;
		    dispman_display = vc_dispmanx_display_open(0);
		    dispman_update = vc_dispmanx_update_start(0);
		    // Adds the element on layer 0, placed at the destination rectangle from the top-left
		    // corner, inside the update started just above.
		    dispman_element = vc_dispmanx_element_add(dispman_update, dispman_display, 0,
		       ref dst_rect, 0, ref src_rect, EGL_FALSE, 0, 0, 0);
		    nativewindow.element = dispman_element;
		    nativewindow.width = preferedwidth;
		    nativewindow.height = preferedheight;
		    // Blocks until the update is applied, so the element exists before EGL wraps it as a
		    // window surface.
		    vc_dispmanx_update_submit_sync(dispman_update);
			surface = eglCreateWindowSurface(display, configs[0], ref nativewindow, null);
		    if (surface == EGL_NO_SURFACE)
		    {
			Console.WriteLine("Couldn't create display surface");
			Terminate();
			return false;
		    }
		    Console.WriteLine("Created display surface");
		    Console.WriteLine("Creating EGL context");
		    context = eglCreateContext(display, configs[0], (IntPtr)0, context_attrs);
		    if (context == EGL_NO_CONTEXT)
		    {
			Console.WriteLine("Couldn't create context");
			Terminate();
			return false;
		    }
		    Console.WriteLine("Created EGL context");
		    Console.WriteLine("Making context and surface current");
		    // Surface and context must be bound before any GL call takes effect, which is why
		    // glEnable follows this check.
		    res = eglMakeCurrent(display, surface, surface, context);
		    if (res == EGL_FALSE)
		    {
			Console.WriteLine("Couldn't make context and surface current");
			Terminate();
			return false;
		    }
		    Console.WriteLine("Made context and surface current");
		    glEnable(GL_CULL_FACE);
		    Console.WriteLine("Finished initialisation");
		    return true;
		}
		/// <summary>
		/// Each release step is guarded by its handle and then resets that handle, so it copes with
		/// a partly finished GameWindowInitialize and a second call skips what is already gone.
		/// Native failures are only logged, and the remaining steps still run.
		/// </summary>
		internal void Terminate()
		{
		    Console.WriteLine("Starting termination");
		    Console.WriteLine("Clearing current surface and context");
		    // Unbinds first so the context and surface are no longer current when they are
		    // destroyed.
		    eglMakeCurrent(display, EGL_NO_SURFACE, EGL_NO_SURFACE, EGL_NO_CONTEXT);
		    Console.WriteLine("Cleared current surface and context");
		    int res;
		    if (context != EGL_NO_CONTEXT)
		    {
			Console.WriteLine("Removing context");
			res = eglDestroyContext(display, context);
			if (res == EGL_FALSE)
			{
			    Console.WriteLine("Couldn't remove context");
			}
			else
			{
			    Console.WriteLine("Removed context");
			}
			context = EGL_NO_CONTEXT;
		    }
		    if (surface != EGL_NO_SURFACE)
		    {
			Console.WriteLine("Removing surface");
			res = eglDestroySurface(display, surface);
			if (res == EGL_FALSE)
			{
			    Console.WriteLine("Couldn't remove surface");
			}
			else
			{
			    Console.WriteLine("Removed surface");
			}
			surface = EGL_NO_SURFACE;
		    }
		    if (EGLInitialised)
		    {
			Console.WriteLine("Terminating EGL");
			res = eglTerminate(display);
			if (res == EGL_FALSE)
			{
			    Console.WriteLine("Couldn't terminate EGL");
			}
			else
			{
			    Console.WriteLine("Terminated EGL");
			}
			EGLInitialised = false;
		    }
		    RemoveElement();
		    Console.WriteLine("Finished termination");
		}
		/// <summary>
		/// Removing an element needs its own update transaction, submitted synchronously. The
		/// display is closed only after the element is gone, and each handle is zeroed so a second
		/// call does nothing.
		/// </summary>
		void RemoveElement()
		{
		    if (dispman_element != (IntPtr)0)
		    {
			dispman_update = vc_dispmanx_update_start(0);
			vc_dispmanx_element_remove(dispman_update, dispman_element);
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
		/// The dispmanx element handle; it is zero before initialisation and after RemoveElement.
		/// </summary>
		public IntPtr Handle
		{
			get{return dispman_element;}
		}
		/// <summary>
		/// Presents the back buffer of the current surface and returns EGL's result, where
		/// EGL_FALSE (0) means failure.
		/// </summary>
		public int SwapBuffers()
		{
			return eglSwapBuffers(display,surface);
		}
		    /// <summary>
		    /// Draws one last cleared frame, then runs the same release sequence as Terminate.
		    /// Unlike Terminate, it calls each step without checking and leaves display, surface,
		    /// context and EGLInitialised unchanged. Only RemoveElement zeroes its dispmanx
		    /// handles.
		    /// </summary>
		    public void EndDraw()
		    {
		    	Console.WriteLine("Terminate-----------");
			glClear(GL_COLOR_BUFFER_BIT);
			eglSwapBuffers (display,surface);
			eglMakeCurrent (display, EGL_NO_SURFACE, EGL_NO_SURFACE, EGL_NO_CONTEXT);
			eglDestroySurface (display,surface);
			eglDestroyContext (display,context);
			eglTerminate (display);
			RemoveElement();
		    }
		}
}
