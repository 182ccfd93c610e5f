/* Stand-in for the Raspberry Pi's (Broadcom's) libEGL. Every EGL function that the parts call is
 * handed on to Mesa's libEGL.so.1, except that Broadcom's native window is a pointer to an
 * EGL_DISPMANX_WINDOW_T while Mesa's is an X window: eglCreateWindowSurface passes on the X window
 * that the libbcm_host stand-in put in the struct's element field. */
#include <dlfcn.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <EGL/egl.h>

typedef struct {
  uintptr_t element;
  int32_t width;
  int32_t height;
} EGL_DISPMANX_WINDOW_T;

static void *mesa(const char *name)
{
  static void *library;
  if (!library && !(library = dlopen("libEGL.so.1", RTLD_NOW | RTLD_GLOBAL))) {
    fprintf(stderr, "libEGL stand-in: %s\n", dlerror());
    exit(1);
  }
  void *function = dlsym(library, name);
  if (!function) {
    fprintf(stderr, "libEGL stand-in: %s\n", dlerror());
    exit(1);
  }
  return function;
}

#define FORWARD(result, name, params, args) \
  result name params \
  { \
    static result (*real) params; \
    if (!real) \
      real = (result (*) params)mesa(#name); \
    return real args; \
  }

FORWARD(EGLDisplay, eglGetDisplay, (EGLNativeDisplayType id), (id))
FORWARD(EGLBoolean, eglInitialize, (EGLDisplay dpy, EGLint *major, EGLint *minor), (dpy, major, minor))
FORWARD(EGLBoolean, eglTerminate, (EGLDisplay dpy), (dpy))
FORWARD(EGLBoolean, eglBindAPI, (EGLenum api), (api))
FORWARD(EGLBoolean, eglGetConfigs, (EGLDisplay dpy, EGLConfig *configs, EGLint size, EGLint *num), (dpy, configs, size, num))
FORWARD(EGLBoolean, eglChooseConfig, (EGLDisplay dpy, const EGLint *attribs, EGLConfig *configs, EGLint size, EGLint *num),
        (dpy, attribs, configs, size, num))
FORWARD(EGLBoolean, eglGetConfigAttrib, (EGLDisplay dpy, EGLConfig config, EGLint attribute, EGLint *value),
        (dpy, config, attribute, value))
FORWARD(EGLBoolean, eglDestroySurface, (EGLDisplay dpy, EGLSurface surface), (dpy, surface))
FORWARD(EGLContext, eglCreateContext, (EGLDisplay dpy, EGLConfig config, EGLContext share, const EGLint *attribs),
        (dpy, config, share, attribs))
FORWARD(EGLBoolean, eglDestroyContext, (EGLDisplay dpy, EGLContext ctx), (dpy, ctx))
FORWARD(EGLBoolean, eglMakeCurrent, (EGLDisplay dpy, EGLSurface draw, EGLSurface read, EGLContext ctx), (dpy, draw, read, ctx))
FORWARD(EGLBoolean, eglSwapBuffers, (EGLDisplay dpy, EGLSurface surface), (dpy, surface))

EGLSurface eglCreateWindowSurface(EGLDisplay dpy, EGLConfig config, EGLNativeWindowType win, const EGLint *attribs)
{
  static EGLSurface (*real)(EGLDisplay, EGLConfig, EGLNativeWindowType, const EGLint *);
  if (!real)
    real = (EGLSurface (*)(EGLDisplay, EGLConfig, EGLNativeWindowType, const EGLint *))mesa("eglCreateWindowSurface");
  const EGL_DISPMANX_WINDOW_T *window = (const EGL_DISPMANX_WINDOW_T *)win;
  return real(dpy, config, window ? (EGLNativeWindowType)window->element : 0, attribs);
}
