/* Stand-in for the Raspberry Pi's libbcm_host (DispmanX), which this machine does not have.
 * Only the functions that the parts call are here. A DispmanX element is an X window of the
 * destination rectangle's size, on the display that DISPLAY names; its element handle is the
 * window's id, which the libEGL stand-in beside this file hands on to Mesa. */
#include <stdint.h>
#include <X11/Xlib.h>

typedef struct {
  int32_t x, y, width, height;
} VC_RECT_T;

static Display *x_display;

void bcm_host_init(void)
{
  if (!x_display)
    x_display = XOpenDisplay(NULL);
}

void bcm_host_deinit(void)
{
  if (x_display)
    XCloseDisplay(x_display);
  x_display = NULL;
}

int32_t graphics_get_display_size(uint16_t display_number, uint32_t *width, uint32_t *height)
{
  (void)display_number;
  if (!x_display)
    return -1;
  *width = DisplayWidth(x_display, DefaultScreen(x_display));
  *height = DisplayHeight(x_display, DefaultScreen(x_display));
  return 0;
}

uintptr_t vc_dispmanx_display_open(uint32_t device)
{
  (void)device;
  return x_display ? (uintptr_t)DefaultRootWindow(x_display) : 0;
}

/* The display is the root window, which is not the caller's to destroy: closing it releases nothing. */
int vc_dispmanx_display_close(uintptr_t display)
{
  return x_display && display ? 0 : -1;
}

uintptr_t vc_dispmanx_update_start(int32_t priority)
{
  (void)priority;
  return x_display ? 1 : 0;
}

uintptr_t vc_dispmanx_element_add(uintptr_t update, uintptr_t display, int32_t layer,
                                  const VC_RECT_T *dest_rect, uintptr_t src, const VC_RECT_T *src_rect,
                                  uint32_t protection, void *alpha, void *clamp, uint32_t transform)
{
  (void)update; (void)layer; (void)src; (void)src_rect; (void)protection; (void)alpha; (void)clamp; (void)transform;
  if (!x_display || !display)
    return 0;
  Window window = XCreateSimpleWindow(x_display, (Window)display, dest_rect->x, dest_rect->y,
                                      dest_rect->width, dest_rect->height, 0, 0, 0);
  XMapWindow(x_display, window);
  return (uintptr_t)window;
}

int vc_dispmanx_element_remove(uintptr_t update, uintptr_t element)
{
  if (!x_display || !update || !element)
    return -1;
  XDestroyWindow(x_display, (Window)element);
  return 0;
}

int vc_dispmanx_update_submit_sync(uintptr_t update)
{
  if (!x_display || !update)
    return -1;
  XSync(x_display, False);
  return 0;
}
