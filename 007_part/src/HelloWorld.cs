using System;
using System.Runtime.InteropServices;
public class HelloWorld {
  // EGL Constants
  const int EGL_FALSE = 0;
  const int EGL_TRUE = 1;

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

  const int EGL_WINDOW_BIT = 0x0004;

  // OpenGL Constants

  const char GL_FALSE = (char)0;
  const char GL_TRUE = (char)1;

  const uint GL_DEPTH_BUFFER_BIT = 0x00000100;
  const uint GL_STENCIL_BUFFER_BIT = 0x00000400;
  const uint GL_COLOR_BUFFER_BIT = 0x00004000;
  const uint GL_FRAGMENT_SHADER = 0x8B30;
  const uint GL_VERTEX_SHADER = 0x8B31;
  const uint GL_MAX_VERTEX_ATTRIBS = 0x8869;
  const uint GL_MAX_VERTEX_UNIFORM_VECTORS = 0x8DFB;
  const uint GL_MAX_VARYING_VECTORS = 0x8DFC;
  const uint GL_MAX_COMBINED_TEXTURE_IMAGE_UNITS = 0x8B4D;
  const uint GL_MAX_VERTEX_TEXTURE_IMAGE_UNITS = 0x8B4C;
  const uint GL_MAX_TEXTURE_IMAGE_UNITS = 0x8872;
  const uint GL_MAX_FRAGMENT_UNIFORM_VECTORS = 0x8DFD;
  const uint GL_SHADER_TYPE = 0x8B4F;
  const uint GL_DELETE_STATUS = 0x8B80;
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
  const uint GL_CULL_FACE = 0x0B44;

  const int RenderWidth = 800;
  const int RenderHeight = 600;

  // egl/gles/bcm methods
  [DllImport("libGLESv2", EntryPoint = "glGetError")]
  static extern int glGetError();

  [DllImport("libEGL", EntryPoint = "eglGetDisplay")]
  static extern IntPtr eglGetDisplay(IntPtr display_id);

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

  [DllImport("libEGL", EntryPoint = "eglCreateWindowSurface")]
  static extern IntPtr eglCreateWindowSurface(IntPtr dpy, IntPtr config, ref EGL_DISPMANX_WINDOW_T win, int[] attrib_list);

  [DllImport("libEGL", EntryPoint = "eglDestroySurface")]
  static extern int eglDestroySurface(IntPtr dpy, IntPtr surface);

  [DllImport("libEGL", EntryPoint = "eglCreateContext")]
  static extern IntPtr eglCreateContext(IntPtr dpy, IntPtr config, IntPtr share_context, int[] attrib_list);

  [DllImport("libEGL", EntryPoint = "eglDestroyContext")]
  static extern int eglDestroyContext(IntPtr dpy, IntPtr ctx);

  [DllImport("libEGL", EntryPoint = "eglMakeCurrent")]
  static extern int eglMakeCurrent(IntPtr dpy, IntPtr surface_draw, IntPtr surface_read, IntPtr ctx);

  [DllImport("libEGL", EntryPoint = "eglSwapBuffers")]
  static extern int eglSwapBuffers(IntPtr dpy, IntPtr surface);

  [DllImport("libGLESv2", EntryPoint = "glClear")]
  static extern void glClear(uint mask);

  [DllImport("libGLESv2", EntryPoint = "glClearColor")]
  static extern void glClearColor(float red, float green, float blue, float alpha);

  [DllImport("libGLESv2", EntryPoint = "glEnable")]
  static extern void glEnable(uint cap);

  // Shader
  [DllImport("libGLESv2", EntryPoint = "glViewport")]
  static extern void glViewport(int x, int y, int width, int height);

  [DllImport("libGLESv2", EntryPoint = "glCreateShader")]
  static extern IntPtr glCreateShader(uint type);

  [DllImport("libGLESv2", EntryPoint = "glShaderSource")]
  static extern void glShaderSource(IntPtr shader, int count, string[] source_string, int[] length);

  [DllImport("libGLESv2", EntryPoint = "glCompileShader")]
  static extern void glCompileShader(IntPtr shader);

  [DllImport("libGLESv2", EntryPoint = "glGetShaderiv")]
  static extern void glGetShaderiv(IntPtr shader, uint pname, out int x_params);

  [DllImport("libGLESv2", EntryPoint = "glGetShaderInfoLog")]
  static extern void glGetShaderInfoLog(IntPtr shader, int bufsize, out int length, byte[] infolog);

  [DllImport("libGLESv2", EntryPoint = "glDeleteShader")]
  static extern void glDeleteShader(IntPtr shader);

  [DllImport("libGLESv2", EntryPoint = "glCreateProgram")]
  static extern uint glCreateProgram();

  [DllImport("libGLESv2", EntryPoint = "glAttachShader")]
  static extern void glAttachShader(uint program, IntPtr shader);

  [DllImport("libGLESv2", EntryPoint = "glLinkProgram")]
  static extern void glLinkProgram(uint program);

  [DllImport("libGLESv2", EntryPoint = "glGetProgramiv")]
  static extern void glGetProgramiv(uint program, uint pname, out int x_params);

  [DllImport("libGLESv2", EntryPoint = "glDeleteProgram")]
  static extern void glDeleteProgram(uint program);

  [DllImport("libGLESv2", EntryPoint = "glGetAttribLocation")]
  static extern int glGetAttribLocation(uint program, string name);

  [DllImport("libGLESv2", EntryPoint = "glUseProgram")]
  static extern void glUseProgram(uint program);

  [DllImport("libGLESv2", EntryPoint = "glVertexAttribPointer")]
  static extern void glVertexAttribPointer(uint indx, int size, uint type, char normalized, int stride, int ptr);

  [DllImport("libGLESv2", EntryPoint = "glVertexAttribPointer")]
  static extern void glVertexAttribPointer(uint indx, int size, uint type, char normalized, int stride, float[] ptr);

  [DllImport("libGLESv2", EntryPoint = "glEnableVertexAttribArray")]
  static extern void glEnableVertexAttribArray(uint index);

  [DllImport("libGLESv2", EntryPoint = "glDrawArrays")]
  static extern void glDrawArrays(uint mode, int first, int count);

  [DllImport("libbcm_host", EntryPoint = "vc_dispmanx_display_open")]
  static extern IntPtr vc_dispmanx_display_open(int x);

  [DllImport("libbcm_host", EntryPoint = "vc_dispmanx_update_start")]
  static extern IntPtr vc_dispmanx_update_start(int x);

  [DllImport("libbcm_host", EntryPoint = "vc_dispmanx_element_add")]
  static extern IntPtr vc_dispmanx_element_add(IntPtr dispman_update, IntPtr dispman_display, int layer,
                                               ref VC_RECT_T dst_rect, int src, ref VC_RECT_T src_rect,
                                               int DISPMANX_PROTECTION_NONE, int alpha, int clamp, int transform);

  [DllImport("libbcm_host", EntryPoint = "vc_dispmanx_update_submit_sync")]
  static extern void vc_dispmanx_update_submit_sync(IntPtr dispman_update);

  [DllImport("libbcm_host", EntryPoint = "bcm_host_init")]
  static extern void bcm_host_init();

  [DllImport("libbcm_host", EntryPoint = "bcm_host_deinit")]
  static extern void bcm_host_deinit();

  [DllImport("libbcm_host", EntryPoint = "graphics_get_display_size")]
  static extern int graphics_get_display_size(UInt16 display_number, out UInt32 width, out UInt32 height);

  void print(String message) {
    #if _DEBUG
      System.Console.Write(message);
    #endif
  }

  void printline(String message) {
    print(message + "\n");
  }

  void printline() {
    printline("");
  }

  struct VC_RECT_T {
    public int x, y;
    public int width, height;
  }

  // strange definition of display constant
  IntPtr EGL_DEFAULT_DISPLAY = IntPtr.Zero;

  // another strange constant
  IntPtr EGL_NO_CONTEXT = IntPtr.Zero;

  // Another strange definition
  IntPtr EGL_NO_DISPLAY = IntPtr.Zero;

  IntPtr EGL_NO_SURFACE = IntPtr.Zero;

  // the program object we made in initshaders
  uint programObject;

  // Initialise
  IntPtr display = IntPtr.Zero;
  bool EGLInitialised = false;
  IntPtr surface = IntPtr.Zero;
  IntPtr context = IntPtr.Zero;
  // dodgy antipattern
  EGL_DISPMANX_WINDOW_T nativewindow = new EGL_DISPMANX_WINDOW_T();
  VC_RECT_T dst_rect = new VC_RECT_T();
  VC_RECT_T src_rect = new VC_RECT_T();

  void Terminate() {
    Console.WriteLine("Starting termination");
    Console.WriteLine("Clearing current surface and context");
    eglMakeCurrent(display, EGL_NO_SURFACE, EGL_NO_SURFACE, EGL_NO_CONTEXT);
    Console.WriteLine("Cleared current surface and context");

    int status;

    if (context != EGL_NO_CONTEXT) {
      Console.WriteLine("Removing context");
      status = eglDestroyContext(display, context);
      if (status == EGL_FALSE) {
        Console.WriteLine("Couldn't remove context");
      } else {
        Console.WriteLine("Removed context");
      }
      context = EGL_NO_CONTEXT;
    }
    if (surface != EGL_NO_SURFACE) {
      Console.WriteLine("Removing surface");
      status = eglDestroySurface(display, surface);
      if (status == EGL_FALSE) {
        Console.WriteLine("Couldn't remove surface");
      } else {
        Console.WriteLine("Removed surface");
      }
      surface = EGL_NO_SURFACE;
    }
    if (EGLInitialised) {
      Console.WriteLine("Terminating EGL");
      status = eglTerminate(display);
      if (status == EGL_FALSE) {
        Console.WriteLine("Couldn't terminate EGL");
      } else {
        Console.WriteLine("Terminated EGL");
      }
      EGLInitialised = false;
    }
    Console.WriteLine("Finished termination");
  }

  void ShowConfiguration( IntPtr lastconfig, IntPtr config ) {
    int[] attributes = {EGL_BUFFER_SIZE, EGL_ALPHA_SIZE, EGL_BLUE_SIZE, EGL_GREEN_SIZE, EGL_RED_SIZE, EGL_DEPTH_SIZE, EGL_STENCIL_SIZE, EGL_CONFIG_CAVEAT, EGL_CONFIG_ID, EGL_LEVEL, EGL_MAX_PBUFFER_HEIGHT, EGL_MAX_PBUFFER_PIXELS, EGL_MAX_PBUFFER_WIDTH, EGL_NATIVE_RENDERABLE, EGL_NATIVE_VISUAL_ID, EGL_NATIVE_VISUAL_TYPE, EGL_SAMPLES, EGL_SAMPLE_BUFFERS, EGL_SURFACE_TYPE, EGL_TRANSPARENT_TYPE, EGL_TRANSPARENT_BLUE_VALUE, EGL_TRANSPARENT_GREEN_VALUE, EGL_TRANSPARENT_RED_VALUE, EGL_NONE, EGL_BIND_TO_TEXTURE_RGB, EGL_BIND_TO_TEXTURE_RGBA, EGL_MIN_SWAP_INTERVAL, EGL_MAX_SWAP_INTERVAL, EGL_LUMINANCE_SIZE, EGL_ALPHA_MASK_SIZE, EGL_COLOR_BUFFER_TYPE, EGL_RENDERABLE_TYPE, EGL_MATCH_NATIVE_PIXMAP, EGL_CONFORMANT};
    String[] attributesnames = {"EGL_BUFFER_SIZE", "EGL_ALPHA_SIZE", "EGL_BLUE_SIZE", "EGL_GREEN_SIZE", "EGL_RED_SIZE", "EGL_DEPTH_SIZE", "EGL_STENCIL_SIZE", "EGL_CONFIG_CAVEAT", "EGL_CONFIG_ID", "EGL_LEVEL", "EGL_MAX_PBUFFER_HEIGHT", "EGL_MAX_PBUFFER_PIXELS", "EGL_MAX_PBUFFER_WIDTH", "EGL_NATIVE_RENDERABLE", "EGL_NATIVE_VISUAL_ID", "EGL_NATIVE_VISUAL_TYPE", "EGL_SAMPLES", "EGL_SAMPLE_BUFFERS", "EGL_SURFACE_TYPE", "EGL_TRANSPARENT_TYPE", "EGL_TRANSPARENT_BLUE_VALUE", "EGL_TRANSPARENT_GREEN_VALUE", "EGL_TRANSPARENT_RED_VALUE", "EGL_NONE", "EGL_BIND_TO_TEXTURE_RGB", "EGL_BIND_TO_TEXTURE_RGBA", "EGL_MIN_SWAP_INTERVAL", "EGL_MAX_SWAP_INTERVAL", "EGL_LUMINANCE_SIZE", "EGL_ALPHA_MASK_SIZE", "EGL_COLOR_BUFFER_TYPE", "EGL_RENDERABLE_TYPE", "EGL_MATCH_NATIVE_PIXMAP", "EGL_CONFORMANT "};

    for (int i=0;i<attributes.Length;i++) {
      int currentvalue;
      eglGetConfigAttrib( display, config, attributes[i], out currentvalue);
      for (;;) {
        if (lastconfig != config) {
          int lastconfigvalue;
          eglGetConfigAttrib(display, lastconfig, attributes[i], out lastconfigvalue);
          if (lastconfigvalue == currentvalue) break;
        } else if ( currentvalue == 0 ) break;
        Console.WriteLine("  "+attributesnames[i]+": "+currentvalue.ToString());
        break;
      }
    }
  }

  bool Initialise(int conf) {

    Console.WriteLine("Starting initialisation");

    // Clear errors
    Console.WriteLine("Getting Error");
    glGetError();

    // Get display

    Console.WriteLine("Getting default display");
    display = eglGetDisplay(EGL_DEFAULT_DISPLAY);

    if (display == EGL_NO_DISPLAY) {
      Console.WriteLine("Couldn't \"get\" the default display");
      Terminate();
      return false;
    }

    Console.WriteLine("Got default display => "+display);

    // Initialise EGL
    int status;
    Console.WriteLine("Initialising EGL");

    int majorv, minorv;
    status = eglInitialize(display, out majorv, out minorv);

    if (status == EGL_FALSE) {
      Console.WriteLine("Couldn't initialise EGL");
      Terminate();
      return false;
    }

    EGLInitialised = true;
    Console.WriteLine("Initialised EGL successfully, major = "+majorv+", minor = "+minorv);

    // Select supported config
    Console.WriteLine("Checking supported configurations");
    int[] attribute_list = {
      EGL_RED_SIZE, 8,
      EGL_GREEN_SIZE, 8,
      EGL_BLUE_SIZE, 8,
      EGL_ALPHA_SIZE, 8,
      EGL_SURFACE_TYPE, EGL_WINDOW_BIT,
      EGL_DEPTH_SIZE, 16,
      EGL_NONE
    };

    int[] attribute_list2 = {
      EGL_DEPTH_SIZE, 16,
      EGL_NONE
    };

    // select a config
    IntPtr[] configs = new IntPtr[conf + 1];
    for (int i = 0; i < configs.Length;i++) {
      configs[i] = IntPtr.Zero;
    }
    int num_config;

    // Getting configs is buggy, so using the old method of choosing them
    status = eglChooseConfig(display, attribute_list2, configs, configs.Length, out num_config);
    if (status == EGL_FALSE) {
      Console.WriteLine("Couldn't get a suitable configuration");
      Terminate();
      return false;
    }

    Console.WriteLine("Called eglChooseConfig, number of configs is "+num_config);

    for (int i=0;i<num_config;i++) {
      Console.WriteLine("Configuration "+i.ToString()+" => "+(Int32)configs[i]);
      ShowConfiguration(i==0?configs[i]:configs[i-1],configs[i]);
    }

    Console.WriteLine("Chosen a configuration");
    ShowConfiguration(configs[conf], configs[conf]);

    // Create EGL Rendering context
    Console.WriteLine("Creating EGL context");
    context = eglCreateContext(display, configs[conf], IntPtr.Zero, null);

    if (context == EGL_NO_CONTEXT) {
      Console.WriteLine("Couldn't create context");
      Terminate();
      return false;
    }

    Console.WriteLine("Created EGL context");

    // Get screen size
    uint display_width, display_height;
    status = graphics_get_display_size(1, out display_width,out display_height);

    Console.WriteLine("Got width = "+display_width+", height = "+display_height);

    int dst_width = 256;
    int dst_height = 512;

    dst_rect.x = 0;
    dst_rect.y = 0;
    dst_rect.width = dst_width;
    dst_rect.height = dst_height;

    src_rect.x = 0;
    src_rect.y = 0;
    src_rect.width = dst_width << 16;
    src_rect.height = dst_height << 16;

    IntPtr dispman_element;
    IntPtr dispman_display;
    IntPtr dispman_update;

    dispman_display = vc_dispmanx_display_open(0);
    dispman_update = vc_dispmanx_update_start(0);
    dispman_element = vc_dispmanx_element_add(dispman_update, dispman_display, 0, ref dst_rect, 0, ref src_rect, 0, 0, 0, 0);

    nativewindow.element = dispman_element;
    nativewindow.width = dst_width;
    nativewindow.height = dst_height;

    vc_dispmanx_update_submit_sync(dispman_update);

    // Create surface
    Console.WriteLine("Creating a display surface");
    surface = eglCreateWindowSurface(display, configs[conf], ref nativewindow, null);
    if (surface == EGL_NO_SURFACE) {
      Console.WriteLine("Couldn't create display surface");
      Terminate();
      return false;
    }
    Console.WriteLine("Created display surface");

    // Connect the context to the surface
    Console.WriteLine("Making context and surface current");
    status = eglMakeCurrent(display, surface, surface, context);
    if (status == EGL_FALSE) {
      Console.WriteLine("Couldn't make context and surface current");
      Terminate();
      return false;
    }
    Console.WriteLine("Made context and surface current");

    // Setup culling
    glEnable(GL_CULL_FACE);

    Console.WriteLine("Finished initialisation");
    return true;
  }

  char CreateProgram() {
    string vShaderStr = "attribute vec4 vertPosition;\n" +
    "void main()\n" +
    "{\n" +
    "   gl_Position = vertPosition;\n" +
    "}\n";

    string fShaderStr =
    "void main()\n" +
    "{\n" +
    "  gl_FragColor =  vec4(0, 1, 1, 0);\n" +
    "}\n";


      int status;
      IntPtr vertexShader;
      IntPtr fragmentShader;
      uint programObj;

      vertexShader = glCreateShader(GL_VERTEX_SHADER);
      Console.WriteLine("vs ="+vertexShader);
      glShaderSource(vertexShader, 1, new string[] { vShaderStr }, new int[] { vShaderStr.Length });
      Console.WriteLine("vs ="+vertexShader);
      Console.WriteLine(vShaderStr);
      glCompileShader(vertexShader);

      glGetShaderiv(vertexShader, GL_COMPILE_STATUS, out status);
      Console.WriteLine("status = "+status);
      if (status == GL_FALSE) {
        Console.WriteLine("Failed to create a vertex shader.\n");
        int infoLogLength;
        glGetShaderiv(vertexShader, GL_INFO_LOG_LENGTH, out infoLogLength);
        byte[] infoLog = new byte[1000];
        glGetShaderInfoLog(vertexShader, 1000, out infoLogLength, infoLog);
        for (int i = 0; i < infoLogLength; i++) {
          char c = Convert.ToChar(infoLog[i]);
          print(c.ToString());
        }
        printline();
        Console.WriteLine("aaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaa");
        glDeleteShader(vertexShader);
        return GL_FALSE;
      }

      fragmentShader = glCreateShader(GL_FRAGMENT_SHADER);
      Console.WriteLine("fs =" + fragmentShader);
      glShaderSource(fragmentShader, 1, new string[] { fShaderStr }, new int[] { fShaderStr.Length });
      glCompileShader(fragmentShader);
      glGetShaderiv(fragmentShader, GL_COMPILE_STATUS, out status);
      if (status == GL_FALSE) {
        printline("Failed to create a fragment shader.\n");
        glDeleteShader(vertexShader);
        glDeleteShader(fragmentShader);
        return GL_FALSE;
      }

      programObj = glCreateProgram();
      if (programObj == 0) {
        printline("Failed to create a program.\n");
        return GL_FALSE;
      }

      glAttachShader(programObj, vertexShader);
      glAttachShader(programObj, fragmentShader);
      glLinkProgram(programObj);
      glGetProgramiv(programObj, GL_LINK_STATUS, out status);

      if (status == GL_FALSE) {
        printline("Failed to link program.\n");
        glDeleteProgram(programObj);
        glDeleteShader(vertexShader);
        glDeleteShader(fragmentShader);
        return GL_FALSE;
      }

      glDeleteShader(vertexShader);
      glDeleteShader(fragmentShader);

      programObject = programObj;

      vertLoc = (uint)glGetAttribLocation(programObject, "vertPosition");

      return GL_TRUE;
  }

  void Render() {
    glClearColor(1f, 1f, 0f, 0f);
    glClear(GL_COLOR_BUFFER_BIT | GL_DEPTH_BUFFER_BIT);
    eglSwapBuffers(display, surface);
  }

  public static void Main(String[] args) {
    int conf = 0;
    if (args.Length > 0) conf = Convert.ToInt32(args[0]);
    Console.WriteLine("Hello World: "+conf);
    bcm_host_init();
    HelloWorld helloworld = new HelloWorld();
    if (!helloworld.Initialise(conf)) {
      bcm_host_deinit();
      return;
    }
    for (int i=0;i<300;i++) {
      helloworld.Render();
    }
    helloworld.Terminate();
    bcm_host_deinit();
  }

  private uint vertLoc;
}
