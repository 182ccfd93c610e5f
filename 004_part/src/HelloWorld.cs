/*
 * Sets up an EGL display, a window surface on a DispmanX element and an OpenGL ES 2 context,
 * uploads one triangle into a vertex buffer, builds a two-shader program, draws 100 frames and
 * then tears everything down. Main sets the order: bcm_host_init, Initialise, CreateProgram, a
 * Render loop, then Terminate. The fields display, surface, context and EGLInitialised are shared
 * state. Initialise fills them, and Terminate releases them in reverse order and resets them, so
 * Terminate can run from any failure point. CreateProgram needs the context Initialise made
 * current, and it stores vbo, programObject and vertLoc for Render.
 */
using System;
using System.Runtime.InteropServices;


/// <summary>
/// Passed by ref to eglCreateWindowSurface as the native window; default sequential struct layout
/// keeps the marshalled field order as element, width, height.
/// </summary>
public struct EGL_DISPMANX_WINDOW_T {
	public IntPtr element;
	public int width;
	public int height;
};


public class HelloWorld {
	/// <summary>
	/// All the "no object" handles are zero, so comparing an EGL return value with them tests for a
	/// zero handle.
	/// </summary>
	IntPtr EGL_DEFAULT_DISPLAY = ((IntPtr)0);
	IntPtr EGL_NO_CONTEXT = ((IntPtr)0);
	IntPtr EGL_NO_DISPLAY = ((IntPtr)0);
	IntPtr EGL_NO_SURFACE = ((IntPtr)0);
	int NULL = 0;
	
	const int EGL_FALSE = 0;
	const int EGL_TRUE = 1;
	
	/// <summary>
	/// Declared as char because glVertexAttribPointer's normalized parameter is marshalled as char
	/// and CreateProgram returns char.
	/// </summary>
	const char GL_FALSE = '\0';
	const char GL_TRUE = '\x0001';
	
	const uint GL_DEPTH_BUFFER_BIT = 0x00000100;
	const uint GL_STENCIL_BUFFER_BIT = 0x00000400;
	const uint GL_COLOR_BUFFER_BIT = 0x00004000;
	const uint GL_FRAGMENT_SHADER = 0x8B30;
	const uint GL_VERTEX_SHADER = 0x8B31;
	const uint GL_MAX_VERTEX_ATTRIBS = 0x8869;
	const uint GL_MAX_VERTEX_UNIFORM_VECTORS = 0x8DFB;
	const uint GL_MAX_VARYING_VECTORS = 0x8DFC;
	const uint GL_MAX_COMBINED_TEXTURE_IMAGE_UNITS = 0x8B4D;
	const uint GL_MAX_VERTEX_TEXTURE_IMAGE_UNITS	= 0x8B4C;
	const uint GL_MAX_TEXTURE_IMAGE_UNITS = 0x8872;
	const uint GL_MAX_FRAGMENT_UNIFORM_VECTORS = 0x8DFD;
	const uint GL_SHADER_TYPE = 0x8B4F;
	const uint GL_DELETE_STATUS	= 0x8B80;
	const uint GL_LINK_STATUS = 0x8B82;
	const uint GL_VALIDATE_STATUS = 0x8B83;
	const uint GL_ATTACHED_SHADERS = 0x8B85;
	const uint GL_ACTIVE_UNIFORMS = 0x8B86;
	const uint GL_ACTIVE_UNIFORM_MAX_LENGTH = 0x8B87;
	const uint GL_ACTIVE_ATTRIBUTES = 0x8B89;
	const uint GL_ACTIVE_ATTRIBUTE_MAX_LENGTH = 0x8B8A;
	const uint GL_SHADING_LANGUAGE_VERSION = 0x8B8C;
	const uint GL_CURRENT_PROGRAM = 0x8B8D;
	const uint GL_COMPILE_STATUS = 0x8B81;
	const uint GL_INFO_LOG_LENGTH = 0x8B84;
	const uint GL_SHADER_SOURCE_LENGTH = 0x8B88;
	const uint GL_SHADER_COMPILER = 0x8DFA;
	const uint GL_FLOAT = 0x1406;
	const uint GL_TRIANGLES = 0x0004;
	const uint GL_ARRAY_BUFFER = 0x8892;
	const uint GL_STATIC_DRAW = 0x88E4;
	
	/// <summary>
	/// EGL attribute tokens, used both as the query list in ShowConfiguration and as keys in
	/// attribute lists that end with EGL_NONE.
	/// </summary>
	const int EGL_BUFFER_SIZE = 0x3020;
	const int EGL_ALPHA_SIZE = 0x3021;
	const int EGL_BLUE_SIZE = 0x3022;
	const int EGL_GREEN_SIZE = 0x3023;
	const int EGL_RED_SIZE = 0x3024;
	const int EGL_DEPTH_SIZE = 0x3025;
	const int EGL_STENCIL_SIZE = 0x3026;
	const int EGL_CONFIG_CAVEAT = 0x3027;
	const int EGL_CONFIG_ID = 0x3028;
	const int EGL_LEVEL = 0x3029;
	const int EGL_MAX_PBUFFER_HEIGHT = 0x302A;
	const int EGL_MAX_PBUFFER_PIXELS = 0x302B;
	const int EGL_MAX_PBUFFER_WIDTH = 0x302C;
	const int EGL_NATIVE_RENDERABLE = 0x302D;
	const int EGL_NATIVE_VISUAL_ID = 0x302E;
	const int EGL_NATIVE_VISUAL_TYPE = 0x302F;
	const int EGL_SAMPLES = 0x3031;
	const int EGL_SAMPLE_BUFFERS = 0x3032;
	const int EGL_SURFACE_TYPE = 0x3033;
	const int EGL_TRANSPARENT_TYPE = 0x3034;
	const int EGL_TRANSPARENT_BLUE_VALUE = 0x3035;
	const int EGL_TRANSPARENT_GREEN_VALUE = 0x3036;
	const int EGL_TRANSPARENT_RED_VALUE = 0x3037;
	const int EGL_NONE = 0x3038;
	const int EGL_BIND_TO_TEXTURE_RGB = 0x3039;
	const int EGL_BIND_TO_TEXTURE_RGBA = 0x303A;
	const int EGL_MIN_SWAP_INTERVAL = 0x303B;
	const int EGL_MAX_SWAP_INTERVAL = 0x303C;
	const int EGL_LUMINANCE_SIZE = 0x303D;
	const int EGL_ALPHA_MASK_SIZE = 0x303E;
	const int EGL_COLOR_BUFFER_TYPE = 0x303F;
	const int EGL_RENDERABLE_TYPE = 0x3040;
	const int EGL_MATCH_NATIVE_PIXMAP = 0x3041;
	const int EGL_CONFORMANT = 0x3042;
	const int EGL_CONTEXT_CLIENT_VERSION = 0x3098;

	IntPtr display = ((IntPtr)0);
	/// <summary>
	/// Set only after eglInitialize succeeds, so Terminate calls eglTerminate only for a display
	/// that was actually initialised.
	/// </summary>
	bool EGLInitialised = false;
	IntPtr surface = ((IntPtr)0);
	IntPtr context = ((IntPtr)0);
	EGL_DISPMANX_WINDOW_T nativewindow = new EGL_DISPMANX_WINDOW_T();
	const int RenderWidth = 800;
	const int RenderHeight = 600;
	/// <summary>
	/// Set by CreateProgram only after a successful link; vertLoc holds the location of the
	/// vertPosition attribute in that program.
	/// </summary>
	IntPtr programObject;
	uint vertLoc;
		
	[DllImport ("libGLESv2")]
	static extern uint glGetError();
	
	[DllImport ("libEGL")]
	static extern IntPtr eglGetDisplay(IntPtr display_id);
	
	[DllImport ("libEGL")]
	static extern int eglInitialize(IntPtr dpy, out int major, out int minor);
	
	
	[DllImport ("libEGL")]
	static extern int eglTerminate(IntPtr dpy);

	
	/// <summary>
	/// configs receives pointer-sized config handles; config_size tells EGL how many entries the
	/// array can hold.
	/// </summary>
	[DllImport ("libEGL")]
	static extern int eglGetConfigs(IntPtr dpy, [MarshalAs(UnmanagedType.LPArray, ArraySubType=UnmanagedType.SysInt, SizeParamIndex=2)] 
                            IntPtr[] configs, int config_size, out int num_config);
	
	[DllImport ("libEGL")]
	static extern int eglChooseConfig(IntPtr dpy, [MarshalAs(UnmanagedType.LPArray, ArraySubType=UnmanagedType.I4)] int[] attrib_list,
								[MarshalAs(UnmanagedType.LPArray, ArraySubType=UnmanagedType.SysInt, SizeParamIndex=3)] 
                            IntPtr[] configs, int config_size, out int num_config);
	
	[DllImport ("libEGL")]
	static extern int eglGetConfigAttrib(IntPtr dpy, IntPtr config, int attribute, out int value);
	
	[DllImport ("libEGL")]
	static extern IntPtr eglCreateWindowSurface(IntPtr dpy, IntPtr config, ref EGL_DISPMANX_WINDOW_T win, [MarshalAs(UnmanagedType.LPArray, ArraySubType=UnmanagedType.I4)] int[] attrib_list);
	
	[DllImport ("libEGL")]
	static extern int eglDestroySurface(IntPtr dpy, IntPtr surface);
	
	[DllImport ("libEGL")]
	static extern IntPtr eglCreateContext(IntPtr dpy, IntPtr config, IntPtr share_context, [MarshalAs(UnmanagedType.LPArray, ArraySubType=UnmanagedType.I4)] int[] attrib_list);
	
	[DllImport ("libEGL")]
	static extern int eglDestroyContext(IntPtr dpy, IntPtr ctx);
	
	[DllImport ("libEGL")]
	static extern int eglMakeCurrent(IntPtr dpy, IntPtr surface_draw, IntPtr surface_read, IntPtr ctx);
	
	[DllImport ("libEGL")]
	static extern int eglSwapBuffers(IntPtr dpy, IntPtr surface);
	
	
	
	[DllImport ("libGLESv2")]
	static extern void glClear(uint mask);
	
	[DllImport ("libGLESv2")]	
	static extern void glClearColor(float red, float green, float blue, float alpha);
	
	[DllImport ("libGLESv2")]	
	static extern void glEnable(uint cap);

	[DllImport ("libGLESv2")]	
	static extern void glViewport(int x, int y, int width, int height);
	
	
	
	[DllImport ("libGLESv2")]	
	static extern IntPtr glCreateShader(uint type);
	
	/// <summary>
	/// Each source string is marshalled as an ANSI C string, and the explicit length array tells GL
	/// how many characters to read from each string.
	/// </summary>
	[DllImport ("libGLESv2")]	
	static extern void glShaderSource(IntPtr shader, int count, [MarshalAs(UnmanagedType.LPArray, ArraySubType=UnmanagedType.LPStr, SizeParamIndex=1)]
										string[] source_string, [MarshalAs(UnmanagedType.LPArray, ArraySubType=UnmanagedType.I4, SizeParamIndex=1)] int[] length);
	
	[DllImport ("libGLESv2")]	
	static extern void glCompileShader(IntPtr shader);
	
	[DllImport ("libGLESv2")]	
	static extern void glGetShaderiv(IntPtr shader, uint pname, out int x_params);
	
	/// <summary>
	/// The log is written into a caller-owned byte buffer of bufsize bytes, and length returns how
	/// many characters were written.
	/// </summary>
	[DllImport ("libGLESv2")]	
	static extern void glGetShaderInfoLog(IntPtr shader, int bufsize, out int length,
										  [MarshalAs(UnmanagedType.LPArray, ArraySubType=UnmanagedType.U1, SizeParamIndex=1)]
											byte[] infolog);

	[DllImport ("libGLESv2")]	
	static extern void glDeleteShader(IntPtr shader);
	
	[DllImport ("libGLESv2")]	
	static extern IntPtr glCreateProgram();
	
	[DllImport ("libGLESv2")]	
	static extern void glAttachShader(IntPtr program, IntPtr shader);
	
	[DllImport ("libGLESv2")]	
	static extern void glLinkProgram(IntPtr program);
	
	[DllImport ("libGLESv2")]	
	static extern void glGetProgramiv(IntPtr program, uint pname, out int x_params);
	
	[DllImport ("libGLESv2")]	
	static extern void glDeleteProgram(IntPtr program);
		
	[DllImport ("libGLESv2")]	
	static extern int glGetAttribLocation(IntPtr program, string name);
	

	
	[DllImport ("libGLESv2")]	
	static extern void glUseProgram(IntPtr program);
	
	/// <summary>
	/// This overload passes client-side float data; the int overload below passes a byte offset
	/// into the currently bound GL_ARRAY_BUFFER, which is the one Render uses.
	/// </summary>
	[DllImport ("libGLESv2")]	
	static extern void glVertexAttribPointer(uint indx, int size, uint type, char normalized, int stride, [MarshalAs(UnmanagedType.LPArray, ArraySubType=UnmanagedType.R4, SizeParamIndex=3)]  float[] ptr);
	
	[DllImport ("libGLESv2")]	
	static extern void glVertexAttribPointer(uint indx, int size, uint type, char normalized, int stride, int ptr);
	
	
	[DllImport ("libGLESv2")]	
	static extern void glEnableVertexAttribArray(uint index);
	
	
	[DllImport ("libGLESv2")]	
	static extern void glDrawArrays(uint mode, int first, int count);

	const uint GL_CULL_FACE = 0x0B44;
		
	[DllImport ("libGLESv2")]	
	static extern void glGenBuffers(int n, out IntPtr buffers);
	
	[DllImport ("libGLESv2")]	
	static extern void glBindBuffer(uint target, IntPtr buffer);
	
	/// <summary>
	/// size is in bytes, not in floats.
	/// </summary>
	[DllImport ("libGLESv2")]	
	static extern void glBufferData(uint target, int size,
                                [MarshalAs(UnmanagedType.LPArray, ArraySubType=UnmanagedType.R4, SizeParamIndex=1)]  float[] data, 
                                uint usage);
	
	
	IntPtr vbo;
	
	/// <summary>
	/// The print and printline bodies are empty, so only Console.WriteLine produces output;
	/// configuration details and shader logs routed through these go nowhere.
	/// </summary>
	void print(string message) {
	}
	
	void printline(string message) {
	}
	
	void printline() {
	}
	
	#region RPi shit

	struct VC_RECT_T {
		public int x;
		public int y;
		public int width;
		public int height;
	}

	/// <summary>
	/// dst_rect is in screen pixels, while src_rect is in 16.16 fixed point, which is why
	/// Initialise shifts its sizes left by 16.
	/// </summary>
	VC_RECT_T dst_rect = new VC_RECT_T();
	VC_RECT_T src_rect = new VC_RECT_T();

	[DllImport ("libbcm_host")]
	static extern IntPtr vc_dispmanx_display_open( int x );

	[DllImport ("libbcm_host")]
	static extern IntPtr vc_dispmanx_update_start( int x );

	[DllImport ("libbcm_host")]
	static extern IntPtr vc_dispmanx_element_add( IntPtr dispman_update, IntPtr dispman_display, int layer, ref VC_RECT_T dst_rect, 
	                                              int src, 
	                                              ref VC_RECT_T src_rect, int 
	                                              DISPMANX_PROTECTION_NONE, int alpha, 
	                                              int 
	                                              clamp,
	                                              int 
	                                              transform);

	[DllImport ("libbcm_host")]
	static extern void vc_dispmanx_update_submit_sync( IntPtr update );

	[DllImport ("libbcm_host")]
	static extern void bcm_host_init();

	#endregion


	/// <summary>
	/// Releases in reverse order of creation: unbind, destroy context, destroy surface, terminate
	/// display. Each step is guarded by its handle or flag and resets it even if the call fails, so
	/// a second call only repeats the unbind. Failures are logged but never stop the remaining
	/// steps.
	/// </summary>
	void Terminate() {
		
		System.Console.WriteLine("Starting termination");
		System.Console.WriteLine("Clearing current surface and context");
		// Unbinding first ensures the context and surface are no longer current when they are
		// destroyed.
		eglMakeCurrent(display,EGL_NO_SURFACE, EGL_NO_SURFACE, EGL_NO_CONTEXT);
		System.Console.WriteLine("Cleared current surface and context");
		
		int r;
		
		if (context != EGL_NO_CONTEXT) {
			
			System.Console.WriteLine("Removing context");
			r = eglDestroyContext(display, context);
			if (r == EGL_FALSE) {
				System.Console.WriteLine("Couldn't remove context");
			}
			else {
				System.Console.WriteLine("Removed context");
			}
			context = EGL_NO_CONTEXT;
		}
		
		if (surface != EGL_NO_SURFACE) {
			System.Console.WriteLine("Removing surface");
			r = eglDestroySurface(display, surface);
			if (r == EGL_FALSE) {
				System.Console.WriteLine("Couldn't remove surface");
			}
			else {
				System.Console.WriteLine("Removed surface");
			}
			surface = EGL_NO_SURFACE;
		}
		
		if (EGLInitialised) {
			
			System.Console.WriteLine("Terminating EGL");
			r = eglTerminate(display);
			if (r == EGL_FALSE) {
				System.Console.WriteLine("Couldn't terminate EGL");
			}
			else {
				System.Console.WriteLine("Terminated EGL");	
			}
			EGLInitialised = false;
		}
	
		System.Console.WriteLine("Finished termination");
				
	}
	
	
	/// <summary>
	/// Queries every attribute in settings for one config and prints only the nonzero values.
	/// settings and descriptions are parallel arrays matched by index, so any entry added to one
	/// must go at the same position in the other. The return value of eglGetConfigAttrib is
	/// ignored.
	/// </summary>
	void ShowConfiguration(IntPtr config) {
		
		int[] settings = {HelloWorld.EGL_BUFFER_SIZE, HelloWorld.EGL_ALPHA_SIZE, HelloWorld.EGL_BLUE_SIZE, HelloWorld.EGL_GREEN_SIZE, HelloWorld.EGL_RED_SIZE,
								HelloWorld.EGL_DEPTH_SIZE, HelloWorld.EGL_STENCIL_SIZE, HelloWorld.EGL_CONFIG_CAVEAT, HelloWorld.EGL_CONFIG_ID, HelloWorld.EGL_LEVEL,
								HelloWorld.EGL_MAX_PBUFFER_HEIGHT, HelloWorld.EGL_MAX_PBUFFER_PIXELS, HelloWorld.EGL_MAX_PBUFFER_WIDTH, HelloWorld.EGL_NATIVE_RENDERABLE, HelloWorld.EGL_NATIVE_VISUAL_ID,
								HelloWorld.EGL_NATIVE_VISUAL_TYPE, HelloWorld.EGL_SAMPLES, HelloWorld.EGL_SAMPLE_BUFFERS, HelloWorld.EGL_SURFACE_TYPE, HelloWorld.EGL_TRANSPARENT_TYPE,
								HelloWorld.EGL_TRANSPARENT_BLUE_VALUE, HelloWorld.EGL_TRANSPARENT_GREEN_VALUE, HelloWorld.EGL_TRANSPARENT_RED_VALUE, HelloWorld.EGL_NONE, HelloWorld.EGL_BIND_TO_TEXTURE_RGB,
								HelloWorld.EGL_BIND_TO_TEXTURE_RGBA, HelloWorld.EGL_MIN_SWAP_INTERVAL, HelloWorld.EGL_MAX_SWAP_INTERVAL, HelloWorld.EGL_LUMINANCE_SIZE, HelloWorld.EGL_ALPHA_MASK_SIZE,
								HelloWorld.EGL_COLOR_BUFFER_TYPE, HelloWorld.EGL_RENDERABLE_TYPE, HelloWorld.EGL_MATCH_NATIVE_PIXMAP, HelloWorld.EGL_CONFORMANT};
		
		string[] descriptions = {"EGL_BUFFER_SIZE", "EGL_ALPHA_SIZE", "EGL_BLUE_SIZE", "EGL_GREEN_SIZE", "EGL_RED_SIZE",
								"EGL_DEPTH_SIZE", "EGL_STENCIL_SIZE", "EGL_CONFIG_CAVEAT", "EGL_CONFIG_ID", "EGL_LEVEL",
								"EGL_MAX_PBUFFER_HEIGHT", "EGL_MAX_PBUFFER_PIXELS", "EGL_MAX_PBUFFER_WIDTH", "EGL_NATIVE_RENDERABLE", "EGL_NATIVE_VISUAL_ID",
								"EGL_NATIVE_VISUAL_TYPE", "EGL_SAMPLES", "EGL_SAMPLE_BUFFERS", "EGL_SURFACE_TYPE", "EGL_TRANSPARENT_TYPE",
								"EGL_TRANSPARENT_BLUE_VALUE", "EGL_TRANSPARENT_GREEN_VALUE", "EGL_TRANSPARENT_RED_VALUE", "EGL_NONE", "EGL_BIND_TO_TEXTURE_RGB",
								"EGL_BIND_TO_TEXTURE_RGBA", "EGL_MIN_SWAP_INTERVAL", "EGL_MAX_SWAP_INTERVAL", "EGL_LUMINANCE_SIZE", "EGL_ALPHA_MASK_SIZE",
								"EGL_COLOR_BUFFER_TYPE", "EGL_RENDERABLE_TYPE", "EGL_MATCH_NATIVE_PIXMAP", "EGL_CONFORMANT "};
		
		for (int i = 0; i < settings.Length; i++) {
			
			int value;
			eglGetConfigAttrib(display, config, settings[i], out value);
			if (value != 0) {
				
				printline("  " + descriptions[i] + ": " + value.ToString());
			}
			
		}
	}
	
	/// <summary>
	/// Each failure path calls Terminate before returning false, so Main only has to return. The
	/// order is fixed: get the display, initialise EGL, choose a config, create the DispmanX
	/// element, create the window surface, create the context, then make them current.
	/// </summary>
	bool Initialise() {
		
		int r;

		// EGL Context 2.0
		int[] contextAttrs = { HelloWorld.EGL_CONTEXT_CLIENT_VERSION,
	        	2,
	        	HelloWorld.EGL_NONE
   		};
		
		System.Console.WriteLine("Starting initialisation");
		
		System.Console.WriteLine("Getting Error");
		glGetError();
		
		System.Console.WriteLine("Getting default display");
		display = eglGetDisplay(EGL_DEFAULT_DISPLAY);
		if (display == EGL_NO_DISPLAY) {
			System.Console.WriteLine("Couldn't \"get\" the default display");
			Terminate();
			return false;	
		}
		System.Console.WriteLine("Got default display => " + display);
		
		System.Console.WriteLine("Initialising EGL");
		int major;
		int minor;
		r = eglInitialize(display, out major, out minor);
		if (r == EGL_FALSE) {
			System.Console.WriteLine("Couldn't initialise EGL");
			Terminate();
			return false;	
		}
		EGLInitialised = true;
		System.Console.WriteLine("Initialised EGL successfully, major = " + major + ", minor = " + minor);
		
		System.Console.WriteLine("Checking supported configurations");
		// Attribute and value pairs ending with EGL_NONE; this asks for a config with at least a
		// 16-bit depth buffer.
		int[] configAttribList = new int[] { HelloWorld.EGL_DEPTH_SIZE, 16, HelloWorld.EGL_NONE };
		IntPtr[] configs = new IntPtr[20];
		int num_config;
		// Lists all configs only for logging. The actual choice is made by eglChooseConfig below,
		// which reuses the same array.
		r = eglGetConfigs(display, configs, 20, out num_config);
		System.Console.WriteLine("Called eglChooseConfig, number of configs is " + num_config);
		
		// The bound is the smaller of num_config and the 20-slot array. For example, if num_config
		// were 35, only configs[0] to configs[19] would be read.
		for (int i = 0; i < (num_config < 20 ? num_config : 20); i++) {
			System.Console.WriteLine("");
			System.Console.WriteLine("Configuration " + (i+1));
			ShowConfiguration(configs[i]);
		}
		
		// Overwrites configs with the matching configs, sorted by EGL's rules, and later steps use
		// configs[0]. A zero count counts as a failure as well as a false return.
		r = eglChooseConfig(display, configAttribList, configs, 20, out num_config);
		if (r == EGL_FALSE || num_config <= 0) {
			System.Console.WriteLine("Couldn't get a suitable configuration");
			Terminate();
			return false;	
		}
		System.Console.WriteLine("Chosen a configuration");
		
		System.Console.WriteLine("Setting native window pointer to the form window");
	
		
		System.Console.WriteLine("Creating a display surface");
			
			// The element covers a 640x480 area starting at the screen origin.
			dst_rect.x = 0;
			dst_rect.y = 0;
			dst_rect.width = 640;
			dst_rect.height = 480;

			src_rect.x = 0;
			src_rect.y = 0;
			// 640 << 16 is 41943040, which is 640.0 in 16.16 fixed point; the same conversion
			// applies to 480 on the next line.
			src_rect.width = 640 << 16;
			src_rect.height = 480 << 16;

			IntPtr dispman_display = vc_dispmanx_display_open(0);
			IntPtr dispman_update = vc_dispmanx_update_start(0);
			// The element is added inside the update started above. Protection, alpha, clamp and
			// transform are all passed as zero.
			IntPtr element = vc_dispmanx_element_add(dispman_update, dispman_display,
			  0/*layer*/, ref dst_rect, 0/*src*/,
			  ref src_rect, 
			  0, //DISPMANX_PROTECTION_NONE, 
			  0 /*alpha*/, 
			  0/*clamp*/, 
			  0/*transform*/);
			
			// The native window wraps the new element with the same 640x480 size as dst_rect.
			nativewindow.element = element;
			nativewindow.width = 640;
			nativewindow.height = 480;
			// Submitting the update commits the element before EGL builds a surface on it.
			vc_dispmanx_update_submit_sync( dispman_update );
		
		// A null attribute list requests default surface attributes.
		surface = eglCreateWindowSurface(display, configs[0], ref nativewindow, null);
		if (surface == EGL_NO_SURFACE) {
			System.Console.WriteLine("Couldn't create display surface");
			Terminate();
			return false;
		}
		System.Console.WriteLine("Created display surface");
		
		System.Console.WriteLine("Creating EGL context");
		// contextAttrs asks for client version 2, which the GLES 2 shader calls need. The zero
		// share_context means no objects are shared with another context.
		context = eglCreateContext(display, configs[0], (IntPtr)0, contextAttrs);
		if (context == EGL_NO_CONTEXT) {
			System.Console.WriteLine("Couldn't create context");
			Terminate();
			return false;
		}
		System.Console.WriteLine("Created EGL context");
		
		System.Console.WriteLine("Making context and surface current");
		r = eglMakeCurrent(display, surface, surface, context);
		if (r == EGL_FALSE) {
			System.Console.WriteLine("Couldn't make context and surface current");
			Terminate();
			return false;
		}
		System.Console.WriteLine("Made context and surface current");

		// With culling on, only front-facing triangles are drawn. Under GL's defaults (front face
		// counter-clockwise, cull back faces), the test triangle's vertices at (0,0.5),
		// (-0.5,-0.5), (0.5,-0.5) give a cross product z of (-0.5)(-1) - (-1)(0.5) = 1. That is
		// positive, so the triangle is counter-clockwise and is kept.
		glEnable(GL_CULL_FACE);
		
		System.Console.WriteLine("Finished initialisation");		
		
		return true;
	}
    
    /// <summary>
    /// Returns GL_TRUE or GL_FALSE as a char. The vertex buffer is created first, then the vertex
    /// shader, the fragment shader and the program. Shaders are deleted once linked, and the
    /// program handle and attribute location are stored for Render. Failure paths delete the
    /// shaders and program created up to that point before returning GL_FALSE.
    /// </summary>
    char CreateProgram() {
		
       // Vertex positions
       float[] testData = {             0.0f, 0.5f, 0.0f,
                                       -0.5f, -0.5f, 0.0f,
                                        0.5f, -0.5f, 0.0f,
                          };
       int status;
		
		
		glGenBuffers (1, out vbo); 
        glBindBuffer (GL_ARRAY_BUFFER, vbo);
        // 9 floats times 4 bytes gives 36 bytes, copied once with a static usage hint.
        glBufferData (GL_ARRAY_BUFFER,  testData.Length*4, testData, GL_STATIC_DRAW);

       // Passes each vertex position through unchanged. The attribute is vec4 but is fed 3 floats
       // per vertex, so w takes its default of 1.
       string vert =	             "attribute vec4 vertPosition;\n" +
									 "void main()\n{\n" +
                                     "   gl_Position = vertPosition;\n" +
	                                 "}\n";
	
       // Every fragment is given the constant colour (0, 1, 1, 0).
       string frag =                 "void main()\n" +
                                     "{\n" +
                                     "  gl_FragColor =  vec4(0, 1, 1, 0);\n" +
                                     "}\n";
		
		
       
       
       IntPtr vs = glCreateShader(GL_VERTEX_SHADER);
	    System.Console.WriteLine("vs =" + vs);
 
           // The shader text is ASCII, so vert.Length in chars equals the byte length GL reads.
           glShaderSource(vs, 1, new string[]{vert}, new int[]{vert.Length});
           System.Console.WriteLine("vs =" + vs);
           System.Console.WriteLine(vert);
		   
           glCompileShader(vs);
           glGetShaderiv(vs, GL_COMPILE_STATUS, out status);
	      System.Console.WriteLine("status = " + status);
		
           // EGL_FALSE and GL_FALSE are both zero, so this test matches a failed compile status.
           if (status == EGL_FALSE) {
               System.Console.WriteLine("Failed to create a vertex shader.\n");
               
               // read info log
               int length;
               glGetShaderiv(vs, GL_INFO_LOG_LENGTH, out length);
               
               // The log length queried above is overwritten here by the count actually written
               // into the fixed 1000-byte buffer, so the loop reads only bytes the call filled.
               byte[] infoLog = new byte[1000];
               glGetShaderInfoLog(vs, 1000, out length, infoLog);
               for (int i = 0; i < length; i++) {
                   char c = Convert.ToChar(infoLog[i]);
                   print(c.ToString());
               }
               printline();
               
               System.Console.WriteLine("aaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaa");
               
               glDeleteShader(vs);
               
               return GL_FALSE;
           }
           
           // The fragment shader follows the same source, compile and status-check sequence as the
           // vertex shader, and deletes both shaders on failure.
           IntPtr fs = glCreateShader(GL_FRAGMENT_SHADER);
		System.Console.WriteLine("fs =" + fs);
           glShaderSource(fs, 1, new string[]{frag}, new int[]{frag.Length});
           glCompileShader(fs);
           glGetShaderiv(fs, GL_COMPILE_STATUS, out status);
           if (status == EGL_FALSE) {
               printline("Failed to create a fragment shader.\n");
               glDeleteShader(vs);
               glDeleteShader(fs);
               return GL_FALSE;
           }
           
           IntPtr po = glCreateProgram();
		System.Console.WriteLine("po =" + po);
           if (po == IntPtr.Zero) {
               printline("Failed to create a program.\n");
               return GL_FALSE;
           }
           
           glAttachShader(po, vs);
           glAttachShader(po, fs);
           glLinkProgram(po);
           // A zero link status deletes the program and both shaders before reporting failure.
           glGetProgramiv(po, GL_LINK_STATUS, out status);
           if (status == EGL_FALSE) {
               printline("Failed to link program.\n");
               glDeleteProgram(po);
               glDeleteShader(vs);
               glDeleteShader(fs);
               return GL_FALSE;
           }
           
           //shader are already part of the program, can be deleted
           glDeleteShader(vs);
           glDeleteShader(fs);
           
           programObject = po;

           
           
           // success, setup GL things
           vertLoc = (uint)glGetAttribLocation(programObject, "vertPosition");
       
       return GL_TRUE;
    }
	
	
	/// <summary>
	/// Draws one frame. It clears to yellow, binds the program and buffer, points vertLoc at the
	/// buffer, draws three vertices, unbinds the program, then swaps buffers to show the frame. It
	/// depends on the vbo, programObject and vertLoc values stored by CreateProgram.
	/// </summary>
	void Render() {

	    glClearColor (1.0f, 1.0f, 0.0f, 0.0f);
            // The depth bit is cleared along with colour; the config chosen in Initialise asked
            // for a depth buffer of at least 16 bits.
            glClear (GL_COLOR_BUFFER_BIT | GL_DEPTH_BUFFER_BIT);
		
	
	    glUseProgram(programObject);
	
        glBindBuffer (GL_ARRAY_BUFFER, vbo);
        // Uses the int overload, so the last argument 0 is a byte offset into the bound vbo.
        // Stride 0 means tightly packed, so each vertex takes 3 floats (12 bytes).
        glVertexAttribPointer(vertLoc, 3, GL_FLOAT, GL_FALSE, 0, 0);
        glEnableVertexAttribArray(vertLoc);
		
		// Draws vertices 0 to 2, which is exactly the one triangle in the buffer.
		glDrawArrays (GL_TRIANGLES, 0, 3);

        glUseProgram (IntPtr.Zero);

		// Presents the rendered back buffer on the window surface.
		eglSwapBuffers(display, surface);
        
    }
	
	
	/// <summary>
	/// bcm_host_init runs before any DispmanX call made in Initialise. A failed Initialise has
	/// already cleaned up, so Main only returns, but a failed CreateProgram needs an explicit
	/// Terminate. The loop renders a fixed 100 frames before the final Terminate.
	/// </summary>
	public static void Main() {
		
	    Console.WriteLine ("Hello World!");
		
        bcm_host_init();
		
		HelloWorld h = new HelloWorld();
		
		if (!h.Initialise()) return;
		if (h.CreateProgram() == GL_FALSE) {
			h.Terminate();
			return;
		}
		for (int i = 0; i < 100; i++) {
			h.Render();
		}

		h.Terminate();
		
	}
}
