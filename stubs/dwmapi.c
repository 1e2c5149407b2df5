/*
 * Stand-in for Windows' dwmapi.dll (the Desktop Window Manager), which no machine here has.
 * It holds only the entry points that src/DWM.cs imports, plus DwmStubLastThumbnailProperties
 * for tests. Nothing is composed or drawn: there is no glass, and a thumbnail is a record of
 * its windows and properties. Built as libdwmapi.so, which Mono loads for "dwmapi.dll".
 */
#include <stdint.h>
#include <string.h>
#include <X11/Xlib.h>

typedef int32_t HRESULT;
#define S_OK 0
#define E_FAIL ((HRESULT) 0x80004005)
#define E_INVALIDARG ((HRESULT) 0x80070057)
#define E_OUTOFMEMORY ((HRESULT) 0x8007000E)
#define MAX_THUMBNAILS 256

typedef struct { int32_t left, right, top, bottom; } MARGINS;
typedef struct { int32_t left, top, right, bottom; } RECT;
typedef struct { int32_t cx, cy; } SIZE;
typedef struct {
    uint32_t flags;
    RECT destination;
    RECT source;
    uint8_t opacity;
    int32_t visible;
    int32_t source_client_area_only;
} THUMBNAIL_PROPERTIES;

typedef struct {
    intptr_t destination;
    intptr_t source;
    THUMBNAIL_PROPERTIES properties;
} THUMBNAIL;

static THUMBNAIL thumbnails[MAX_THUMBNAILS];
static THUMBNAIL_PROPERTIES last_properties;
static intptr_t frame_window;
static MARGINS frame_margins;
static Display *display;
static int x_failed;

/* Mono does not honour PreserveSig = false, so the argument may be missing: it is never
 * written, and S_OK reads as "composition off" through both of DWM.cs's declarations. */
HRESULT DwmIsCompositionEnabled(int32_t *enabled)
{
    (void) enabled;
    return S_OK;
}

HRESULT DwmExtendFrameIntoClientArea(intptr_t window, const MARGINS *margins)
{
    frame_window = window;
    frame_margins = *margins;
    return S_OK;
}

static THUMBNAIL *find_thumbnail(intptr_t handle)
{
    if (handle < 1 || handle > MAX_THUMBNAILS || thumbnails[handle - 1].source == 0)
        return NULL;
    return &thumbnails[handle - 1];
}

HRESULT DwmRegisterThumbnail(intptr_t destination, intptr_t source, intptr_t *thumbnail)
{
    *thumbnail = 0;
    if (destination == 0 || source == 0)
        return E_INVALIDARG;
    for (int i = 0; i < MAX_THUMBNAILS; i++) {
        if (thumbnails[i].source == 0) {
            memset(&thumbnails[i], 0, sizeof thumbnails[i]);
            thumbnails[i].destination = destination;
            thumbnails[i].source = source;
            *thumbnail = i + 1;
            return S_OK;
        }
    }
    return E_OUTOFMEMORY;
}

HRESULT DwmUnregisterThumbnail(intptr_t thumbnail)
{
    THUMBNAIL *entry = find_thumbnail(thumbnail);
    if (entry == NULL)
        return E_INVALIDARG;
    entry->source = 0;
    return S_OK;
}

static int note_x_error(Display *failing, XErrorEvent *error)
{
    (void) failing;
    (void) error;
    x_failed = 1;
    return 0;
}

/* Under Mono a window handle is an X window: its size comes from the X server. */
HRESULT DwmQueryThumbnailSourceSize(intptr_t thumbnail, SIZE *size)
{
    THUMBNAIL *entry = find_thumbnail(thumbnail);
    if (entry == NULL)
        return E_INVALIDARG;
    if (display == NULL && (display = XOpenDisplay(NULL)) == NULL)
        return E_FAIL;
    Window root;
    int x, y;
    unsigned int width, height, border, depth;
    x_failed = 0;
    XErrorHandler previous = XSetErrorHandler(note_x_error);
    Status found = XGetGeometry(display, (Window) entry->source, &root, &x, &y, &width, &height, &border, &depth);
    XSync(display, False);
    XSetErrorHandler(previous);
    if (!found || x_failed)
        return E_INVALIDARG;
    size->cx = (int32_t) width;
    size->cy = (int32_t) height;
    return S_OK;
}

HRESULT DwmUpdateThumbnailProperties(intptr_t thumbnail, const THUMBNAIL_PROPERTIES *properties)
{
    THUMBNAIL *entry = find_thumbnail(thumbnail);
    if (entry == NULL)
        return E_INVALIDARG;
    entry->properties = *properties;
    last_properties = *properties;
    return S_OK;
}

/* For tests: the properties that DwmUpdateThumbnailProperties was last given. */
HRESULT DwmStubLastThumbnailProperties(THUMBNAIL_PROPERTIES *properties)
{
    *properties = last_properties;
    return S_OK;
}
