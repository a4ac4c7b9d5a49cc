/*
 * winapi.c - stand-in for the Windows desktop API (user32 / kernel32) so that TalvoVik runs
 * under Mono on X11. Mono's dllmap (App.config) sends the program's [DllImport("user32.dll")],
 * "User32.dll" and "kernel32.dll" calls here. It holds only the functions the program calls:
 *
 *  - the keyboard, a device: a WH_KEYBOARD_LL hook gets key events read, one a line, from the
 *    file or FIFO named by $TALVOVIK_KEYBOARD ("down 0x41", "up 65", "type some text",
 *    "sleep 50"); each event then goes, as from a real keyboard, to the focused X window
 *    through XTest (unless a hook procedure returned non-zero, which swallows the key);
 *  - one fixed US keyboard layout (GetKeyboardLayout, GetKeyboardState, MapVirtualKey(Ex),
 *    ToUnicode(Ex));
 *  - windows on the X display: GetForegroundWindow, SetForegroundWindow, GetWindowText(Length),
 *    GetWindowThreadProcessId, ClientToScreen, GetGUIThreadInfo. A window handle is an X window
 *    id. Mono's Form.Handle is the form's client window: the only child of its top-level window;
 *  - GetModuleHandle / LoadLibrary: this library's own handle, for any module name.
 *
 * Build: gcc -shared -fPIC -O2 -o libtalvovik_winapi.so winapi.c -lX11 -lXtst -lpthread
 * Without a display every window function fails (returns 0) instead of crashing.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <fcntl.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <time.h>
#include <unistd.h>
#include <X11/Xlibint.h>
#include <X11/Xatom.h>
#include <X11/Xutil.h>
#include <X11/keysym.h>
#include <X11/extensions/XTest.h>
#include <X11/extensions/XResproto.h>

typedef void *HWND;
typedef intptr_t (*HOOKPROC)(int nCode, uintptr_t wParam, intptr_t lParam);
typedef struct { uint32_t vkCode, scanCode, flags, time; uintptr_t dwExtraInfo; } KBDLLHOOKSTRUCT;
typedef struct { int x, y; } POINT;
typedef struct { int left, top, right, bottom; } RECT;
typedef struct {
    uint32_t cbSize, flags;
    HWND hwndActive, hwndFocus, hwndCapture, hwndMenuOwner, hwndMoveSize, hwndCaret;
    RECT rcCaret;
} GUITHREADINFO;

/* ---------------------------------------------------------------- US layout */

typedef struct { unsigned char scan; char plain, shifted; unsigned short sym; } Key;
static Key keys[256];   /* by VK code; sym is the X keysym of the unshifted key */
static pthread_once_t keys_once = PTHREAD_ONCE_INIT;

static void init_keys(void)
{
    static const char *rows[] = { "QWERTYUIOP", "ASDFGHJKL", "ZXCVBNM" };
    static const unsigned char row_scan[] = { 0x10, 0x1E, 0x2C };
    static const struct { unsigned char vk, scan; char plain, shifted; unsigned short sym; } other[] = {
        { 0x08, 0x0E, '\b', '\b', XK_BackSpace }, { 0x09, 0x0F, '\t', '\t', XK_Tab },
        { 0x0D, 0x1C, '\r', '\r', XK_Return },    { 0x1B, 0x01, 0x1B, 0x1B, XK_Escape },
        { 0x20, 0x39, ' ', ' ', XK_space },
        { 0xBA, 0x27, ';', ':', 0 }, { 0xBB, 0x0D, '=', '+', 0 }, { 0xBC, 0x33, ',', '<', 0 },
        { 0xBD, 0x0C, '-', '_', 0 }, { 0xBE, 0x34, '.', '>', 0 }, { 0xBF, 0x35, '/', '?', 0 },
        { 0xC0, 0x29, '`', '~', 0 }, { 0xDB, 0x1A, '[', '{', 0 }, { 0xDC, 0x2B, '\\', '|', 0 },
        { 0xDD, 0x1B, ']', '}', 0 }, { 0xDE, 0x28, '\'', '"', 0 },
        /* keys that type nothing */
        { 0x10, 0x2A, 0, 0, XK_Shift_L },   { 0xA0, 0x2A, 0, 0, XK_Shift_L },
        { 0xA1, 0x36, 0, 0, XK_Shift_R },   { 0x11, 0x1D, 0, 0, XK_Control_L },
        { 0xA2, 0x1D, 0, 0, XK_Control_L }, { 0xA3, 0x1D, 0, 0, XK_Control_R },
        { 0x12, 0x38, 0, 0, XK_Alt_L },     { 0xA4, 0x38, 0, 0, XK_Alt_L },
        { 0xA5, 0x38, 0, 0, XK_Alt_R },     { 0x14, 0x3A, 0, 0, XK_Caps_Lock },
        { 0x21, 0x49, 0, 0, XK_Prior }, { 0x22, 0x51, 0, 0, XK_Next },  { 0x23, 0x4F, 0, 0, XK_End },
        { 0x24, 0x47, 0, 0, XK_Home },  { 0x25, 0x4B, 0, 0, XK_Left },  { 0x26, 0x48, 0, 0, XK_Up },
        { 0x27, 0x4D, 0, 0, XK_Right }, { 0x28, 0x50, 0, 0, XK_Down },  { 0x2D, 0x52, 0, 0, XK_Insert },
        { 0x2E, 0x53, 0, 0, XK_Delete },
    };
    for (int r = 0; r < 3; r++)
        for (int i = 0; rows[r][i]; i++) {
            char c = rows[r][i];
            keys[(unsigned char)c] = (Key){ row_scan[r] + i, c - 'A' + 'a', c, c - 'A' + 'a' };
        }
    for (int i = 0; i < 10; i++)   /* '1'..'9' have scan codes 2..10, '0' has 11 */
        keys['0' + i] = (Key){ i ? i + 1 : 11, '0' + i, ")!@#$%^&*("[i], '0' + i };
    for (size_t i = 0; i < sizeof other / sizeof other[0]; i++)
        keys[other[i].vk] = (Key){ other[i].scan, other[i].plain, other[i].shifted,
                                   other[i].sym ? other[i].sym : (unsigned char)other[i].plain };
    for (int i = 0; i < 12; i++)   /* F1..F12 */
        keys[0x70 + i] = (Key){ i < 10 ? 0x3B + i : 0x57 + i - 10, 0, 0, XK_F1 + i };
}

static const Key *key(unsigned vk)
{
    pthread_once(&keys_once, init_keys);
    return vk < 256 && keys[vk].sym ? &keys[vk] : NULL;
}

static unsigned map_vk(unsigned code, unsigned type)
{
    const Key *k;
    switch (type) {
    case 0: return (k = key(code)) ? k->scan : 0;
    case 2:
        if (!(k = key(code)) || !k->plain) return 0;
        return code >= 'A' && code <= 'Z' ? code : (unsigned char)k->plain;
    case 1: case 3:
        for (unsigned vk = 1; vk < 256; vk++) {
            if (!(k = key(vk)) || k->scan != code || (type == 3 && vk >= 0x10 && vk <= 0x12)) continue;
            return type == 1 && vk >= 0xA0 && vk <= 0xA5 ? 0x10 + (vk - 0xA0) / 2 : vk;
        }
    }
    return 0;
}

static int to_unicode(unsigned vk, const unsigned char *ks, uint16_t *buf, int n)
{
    const Key *k = key(vk);
    if (!k || !k->plain || !buf || n < 1) return 0;
    int shift = ks && ((ks[0x10] | ks[0xA0] | ks[0xA1]) & 0x80);
    int ctrl = ks && ((ks[0x11] | ks[0xA2] | ks[0xA3]) & 0x80);
    int caps = ks && (ks[0x14] & 1) && vk >= 'A' && vk <= 'Z';
    if (ctrl && k->plain >= ' ') return 0;   /* Ctrl+key types no printable character */
    buf[0] = (unsigned char)(shift != caps ? k->shifted : k->plain);
    if (n > 1) buf[1] = 0;
    return 1;
}

void *GetKeyboardLayout(unsigned thread) { (void)thread; return (void *)(uintptr_t)0x04090409; }
unsigned MapVirtualKeyW(unsigned code, unsigned type) { return map_vk(code, type); }
unsigned MapVirtualKey(unsigned, unsigned) __attribute__((alias("MapVirtualKeyW")));
unsigned MapVirtualKeyExW(unsigned code, unsigned type, void *hkl) { (void)hkl; return map_vk(code, type); }
unsigned MapVirtualKeyEx(unsigned, unsigned, void *) __attribute__((alias("MapVirtualKeyExW")));
int ToUnicodeW(unsigned vk, unsigned scan, const unsigned char *ks, uint16_t *buf, int n, unsigned flags)
{
    (void)scan; (void)flags;
    return to_unicode(vk, ks, buf, n);
}
int ToUnicode(unsigned, unsigned, const unsigned char *, uint16_t *, int, unsigned) __attribute__((alias("ToUnicodeW")));
int ToUnicodeExW(unsigned vk, unsigned scan, const unsigned char *ks, uint16_t *buf, int n, unsigned flags, void *hkl)
{
    (void)scan; (void)flags; (void)hkl;
    return to_unicode(vk, ks, buf, n);
}
int ToUnicodeEx(unsigned, unsigned, const unsigned char *, uint16_t *, int, unsigned, void *) __attribute__((alias("ToUnicodeExW")));

/* ---------------------------------------------------------------- the X display */

static pthread_mutex_t x_lock = PTHREAD_MUTEX_INITIALIZER;
static Display *dpy;
static Window root;
static int has_xtest, xres_opcode;
static int (*prev_error_handler)(Display *, XErrorEvent *);

/* Errors on our own connection (a window that went away) are ignored; others go on to whoever
   handled them before (Mono's own handler). */
static int on_x_error(Display *d, XErrorEvent *e)
{
    if (d == dpy) return 0;
    return prev_error_handler ? prev_error_handler(d, e) : 0;
}

/* Takes x_lock and returns the display, or returns NULL (lock released) when there is none. */
static Display *lock_x(void)
{
    static int tried;
    pthread_mutex_lock(&x_lock);
    if (!tried) {
        tried = 1;
        XInitThreads();
        if ((dpy = XOpenDisplay(NULL))) {
            int a, b, c, d;
            prev_error_handler = XSetErrorHandler(on_x_error);
            root = DefaultRootWindow(dpy);
            has_xtest = XTestQueryExtension(dpy, &a, &b, &c, &d);
            if (!XQueryExtension(dpy, "X-Resource", &xres_opcode, &a, &b)) xres_opcode = 0;
        }
    }
    if (!dpy) pthread_mutex_unlock(&x_lock);
    return dpy;
}
static void unlock_x(void) { pthread_mutex_unlock(&x_lock); }

static Window win(HWND h) { return (Window)((uintptr_t)h & 0xFFFFFFFFu); }  /* C# may pass an int */

static Window parent_of(Window w)
{
    Window r, p = 0, *ch = NULL;
    unsigned n;
    if (!w || !XQueryTree(dpy, w, &r, &p, &ch, &n)) return 0;
    if (ch) XFree(ch);
    return p;
}

/* The only child of w, or 0. */
static Window only_child(Window w)
{
    Window r, p, *ch = NULL, c = 0;
    unsigned n = 0;
    if (XQueryTree(dpy, w, &r, &p, &ch, &n) && n == 1) c = ch[0];
    if (ch) XFree(ch);
    return c;
}

/* Property data (free with XFree) or NULL. */
static unsigned char *get_prop(Window w, Atom prop, Atom *type, unsigned long *n)
{
    int format;
    unsigned long after;
    unsigned char *data = NULL;
    if (XGetWindowProperty(dpy, w, prop, 0, 65536, False, AnyPropertyType, type, &format, n,
                           &after, &data) != Success || *type == None) {
        if (data) XFree(data);
        return NULL;
    }
    return data;
}

static int has_prop(Window w, Atom prop)
{
    Atom type;
    unsigned long n;
    unsigned char *data = get_prop(w, prop, &type, &n);
    if (data) XFree(data);
    return data != NULL;
}

/* The root's child that holds w (the top-level window or its window manager's frame), or 0. */
static Window frame_of(Window w)
{
    for (Window p; w && w != root; w = p)
        if ((p = parent_of(w)) == root) return w;
    return 0;
}

/* The handle a program names the top-level window holding w by: inside a window manager's frame
   the client (the window with WM_STATE); then, as Mono's Form.Handle is the client area, the
   top-level's only child when it has exactly one. */
static Window form_of(Window w)
{
    Window top = frame_of(w), c;
    if (!top) return 0;
    Atom wm_state = XInternAtom(dpy, "WM_STATE", False);
    for (c = top; c && !has_prop(c, wm_state); c = only_child(c)) ;
    if (c) top = c;
    return (c = only_child(top)) ? c : top;
}

/* The window with the keyboard focus; with PointerRoot focus, the top-level under the pointer. */
static Window focus_window(void)
{
    Window f = 0, r, child = 0;
    int revert, rx, ry, x, y;
    unsigned mask;
    XGetInputFocus(dpy, &f, &revert);
    if (f == None || f == PointerRoot || f == root) {
        f = 0;
        if (XQueryPointer(dpy, root, &r, &child, &rx, &ry, &x, &y, &mask)) f = child;
    }
    return f;
}

/* The title (UTF-8, malloc'd) of w, else of its nearest ancestor, else of its descendants. */
static char *title_of(Window w, int depth)
{
    Atom utf8 = XInternAtom(dpy, "UTF8_STRING", False), type;
    unsigned long n;
    unsigned char *d = get_prop(w, XInternAtom(dpy, "_NET_WM_NAME", False), &type, &n);
    char *s = NULL;
    if (d && type == utf8) s = strndup((char *)d, n);
    else {
        if (d) XFree(d);
        if ((d = get_prop(w, XA_WM_NAME, &type, &n)) && type == XA_STRING) {   /* Latin-1 */
            char *o = s = malloc(2 * n + 1);
            for (unsigned long i = 0; i < n; i++)
                if (d[i] < 0x80) *o++ = d[i];
                else { *o++ = 0xC0 | d[i] >> 6; *o++ = 0x80 | (d[i] & 0x3F); }
            *o = 0;
        } else if (d) s = strndup((char *)d, n);
    }
    if (d) XFree(d);
    if (s || depth < 0) return s;
    if (depth == 0)   /* ancestors first, then descendants */
        for (Window p = parent_of(w); p && p != root && !s; p = parent_of(p)) s = title_of(p, -1);
    if (!s && depth < 4) {
        Window r, p, *ch = NULL;
        unsigned nch = 0;
        if (XQueryTree(dpy, w, &r, &p, &ch, &nch))
            for (unsigned i = 0; i < nch && !s; i++) s = title_of(ch[i], depth + 1);
        if (ch) XFree(ch);
    }
    return s;
}

static char *window_title(HWND h)
{
    if (!lock_x()) return NULL;
    Window w = win(h);
    char *s = w && parent_of(w) ? title_of(w, 0) : NULL;
    unlock_x();
    return s;
}

/* UTF-8 to UTF-16; writes at most max units (out may be NULL to count), returns the units. */
static int utf8_to_utf16(const char *s, uint16_t *out, int max)
{
    int n = 0;
    for (const unsigned char *p = (const unsigned char *)s; *p;) {
        unsigned c = *p++, more = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
        if (c >= 0x80 && !more) c = 0xFFFD;
        else c &= 0x7F >> more;
        for (; more && (*p & 0xC0) == 0x80; more--) c = c << 6 | (*p++ & 0x3F);
        if (more) c = 0xFFFD;
        int units = c >= 0x10000 ? 2 : 1;
        if (out && n + units > max) break;
        if (out && units == 2) { out[n] = 0xD800 | (c - 0x10000) >> 10; out[n + 1] = 0xDC00 | (c & 0x3FF); }
        else if (out) out[n] = c;
        n += units;
    }
    return n;
}

int GetWindowTextW(HWND h, uint16_t *buf, int max)
{
    if (!buf || max <= 0) return 0;
    char *s = window_title(h);
    int n = s ? utf8_to_utf16(s, buf, max - 1) : 0;
    buf[n] = 0;
    free(s);
    return n;
}

int GetWindowTextLengthW(HWND h)
{
    char *s = window_title(h);
    int n = s ? utf8_to_utf16(s, NULL, 0) : 0;
    free(s);
    return n;
}

HWND GetForegroundWindow(void)
{
    if (!lock_x()) return NULL;
    Window w = form_of(focus_window());
    unlock_x();
    return (HWND)(uintptr_t)w;
}

int SetForegroundWindow(HWND h)
{
    if (!lock_x()) return 0;
    Window w = win(h), top = frame_of(w);
    XWindowAttributes a;
    int ok = top && XGetWindowAttributes(dpy, w, &a) && a.map_state == IsViewable;
    if (ok) {
        XRaiseWindow(dpy, top);
        XSetInputFocus(dpy, w, RevertToParent, CurrentTime);
        XFlush(dpy);
    }
    unlock_x();
    return ok;
}

/* The process of the X client that created w, asked of the server (X-Resource extension). */
static unsigned xres_pid(Window w)
{
    xXResQueryClientIdsReq *req;
    xXResQueryClientIdsReply rep;
    xXResClientIdSpec spec = { w, 2 /* XRES_CLIENT_ID_PID_MASK */ };
    unsigned pid = 0;
    if (!xres_opcode) return 0;
    LockDisplay(dpy);
    GetReq(XResQueryClientIds, req);
    req->reqType = xres_opcode;
    req->XResReqType = X_XResQueryClientIds;
    req->length += sz_xXResClientIdSpec / 4;
    req->numSpecs = 1;
    Data(dpy, (char *)&spec, sz_xXResClientIdSpec);
    if (_XReply(dpy, (xReply *)&rep, 0, xFalse)) {
        unsigned long len = rep.length * 4UL;
        CARD32 *v = len ? malloc(len) : NULL;
        if (v) {
            _XRead(dpy, (char *)v, len);
            for (unsigned long i = 0; i + 3 <= len / 4; i += 3 + v[i + 2] / 4)
                if ((v[i + 1] & 2) && v[i + 2] == 4 && i + 4 <= len / 4) pid = v[i + 3];
            free(v);
        }
    }
    UnlockDisplay(dpy);
    SyncHandle();
    return pid;
}

unsigned GetWindowThreadProcessId(HWND h, unsigned *pid_out)
{
    unsigned pid = 0, tid = 0;
    if (lock_x()) {
        Window w = win(h);
        if (w && parent_of(w)) {
            Atom net_pid = XInternAtom(dpy, "_NET_WM_PID", False), type;
            for (Window p = w; p && p != root && !pid; p = parent_of(p)) {
                unsigned long n;
                unsigned char *d = get_prop(p, net_pid, &type, &n);
                if (d && type == XA_CARDINAL && n == 1) pid = (unsigned)*(unsigned long *)d;
                if (d) XFree(d);
            }
            if (!pid) pid = xres_pid(w);
            tid = pid ? pid : 1;
        }
        unlock_x();
    }
    if (pid_out) *pid_out = pid;
    return tid;
}

int ClientToScreen(HWND h, POINT *pt)
{
    int ok = 0, x, y;
    Window child;
    if (!pt || !lock_x()) return 0;
    if (win(h) && XTranslateCoordinates(dpy, win(h), root, pt->x, pt->y, &x, &y, &child)) {
        pt->x = x;
        pt->y = y;
        ok = 1;
    }
    unlock_x();
    return ok;
}

int GetGUIThreadInfo(unsigned thread, GUITHREADINFO *info)
{
    (void)thread;
    if (!info || !lock_x()) return 0;
    Window f = focus_window(), form = form_of(f);
    unlock_x();
    if (!form) return 0;
    memset(info, 0, sizeof *info);
    info->cbSize = sizeof *info;
    info->hwndActive = info->hwndFocus = (HWND)(uintptr_t)form;
    info->hwndCaret = (HWND)(uintptr_t)f;
    info->rcCaret = (RECT){ 2, 2, 3, 18 };   /* X has no caret: near the top left (0,0 reads as "no caret") */
    return 1;
}

/* ---------------------------------------------------------------- the keyboard device */

#define MAX_HOOKS 16
static pthread_mutex_t hook_lock = PTHREAD_MUTEX_INITIALIZER;
static HOOKPROC hooks[MAX_HOOKS];
static unsigned char held[256];

static void sleep_ms(unsigned long ms)
{
    struct timespec ts = { ms / 1000, ms % 1000 * 1000000 };
    while (nanosleep(&ts, &ts) && errno == EINTR) ;
}

static void send_key(unsigned vk, int up)
{
    const Key *k = key(vk);
    KBDLLHOOKSTRUCT ev = { vk, k ? k->scan : 0, up ? 0x80 : 0, 0, 0 };
    struct timespec ts;
    clock_gettime(CLOCK_MONOTONIC, &ts);
    ev.time = (uint32_t)(ts.tv_sec * 1000 + ts.tv_nsec / 1000000);

    HOOKPROC procs[MAX_HOOKS];
    int n = 0, swallowed = 0;
    pthread_mutex_lock(&hook_lock);
    if (vk < 256) held[vk] = !up;
    for (int i = MAX_HOOKS - 1; i >= 0; i--)   /* the newest hook first, as Windows does */
        if (hooks[i]) procs[n++] = hooks[i];
    pthread_mutex_unlock(&hook_lock);
    for (int i = 0; i < n; i++)
        if (procs[i](0 /* HC_ACTION */, up ? 0x101 : 0x100, (intptr_t)&ev)) swallowed = 1;

    if (k && !swallowed && lock_x()) {
        KeyCode code = has_xtest ? XKeysymToKeycode(dpy, k->sym) : 0;
        if (code) {
            XTestFakeKeyEvent(dpy, code, !up, CurrentTime);
            XFlush(dpy);
        }
        unlock_x();
    }
    sleep_ms(5);   /* so the UI keeps up */
}

static void type_text(const char *s)
{
    for (const unsigned char *p = (const unsigned char *)s; *p; p++) {
        unsigned vk = 0, shift = 0;
        for (unsigned v = 1; v < 256 && !vk; v++) {
            const Key *k = key(v);
            if (k && k->plain && (*p == (unsigned char)k->plain || *p == (unsigned char)k->shifted)) {
                vk = v;
                shift = *p != (unsigned char)k->plain;
            }
        }
        if (!vk) {
            fprintf(stderr, "winapi: the US layout has no key for character 0x%02X\n", *p);
            continue;
        }
        if (shift) send_key(0xA0, 0);
        send_key(vk, 0);
        send_key(vk, 1);
        if (shift) send_key(0xA0, 1);
    }
}

static void run_line(char *line)
{
    line[strcspn(line, "\r\n")] = 0;
    char *arg = strchr(line, ' ');
    if (arg) *arg++ = 0; else arg = line + strlen(line);
    if (!strcmp(line, "type")) { type_text(arg); return; }
    unsigned long v = strtoul(arg, NULL, strncasecmp(arg, "0x", 2) ? 10 : 16);
    if (!strcmp(line, "down") || !strcmp(line, "up")) send_key(v, line[0] == 'u');
    else if (!strcmp(line, "sleep")) sleep_ms(v);
    else if (line[0] && line[0] != '#') fprintf(stderr, "winapi: unknown keyboard line '%s'\n", line);
}

/* Reads one opened device file line by line. Mono's signals (garbage collection) interrupt
   blocking calls of threads that have run managed code, so every call is retried on EINTR. */
static void *read_keys(void *arg)
{
    int fd = (int)(intptr_t)arg;
    char buf[4096];
    size_t len = 0;
    for (;;) {
        ssize_t n = read(fd, buf + len, sizeof buf - 1 - len);
        if (n < 0 && errno == EINTR) continue;
        if (n <= 0) break;
        len += n;
        char *line = buf, *nl;
        for (; (nl = memchr(line, '\n', buf + len - line)); line = nl + 1) {
            *nl = 0;
            run_line(line);
        }
        len -= line - buf;
        memmove(buf, line, len);
        if (len == sizeof buf - 1) { buf[len] = 0; run_line(buf); len = 0; }   /* overlong line */
    }
    close(fd);
    if (len) { buf[len] = 0; run_line(buf); len = 0; }   /* a last line without newline */
    return NULL;
}

/* Opens the device file. Each writer's keys are read on a thread of their own that ends with
   them: Mono waits at exit for a thread that has called the hooks, and this one, waiting for
   the next writer, never has. */
static void *keyboard_reader(void *path)
{
    for (;;) {
        int fd;
        struct stat st;
        pthread_t t;
        while ((fd = open(path, O_RDONLY)) < 0 && errno == EINTR) ;   /* a FIFO waits for a writer */
        if (fd < 0) { perror("winapi: TALVOVIK_KEYBOARD"); return NULL; }
        int fifo = !fstat(fd, &st) && S_ISFIFO(st.st_mode);
        if (pthread_create(&t, NULL, read_keys, (void *)(intptr_t)fd)) { close(fd); return NULL; }
        pthread_join(t, NULL);
        if (!fifo) return NULL;   /* a regular file is read once; a FIFO waits for the next writer */
    }
}

HWND SetWindowsHookExW(int id, void *proc, void *module, unsigned thread)
{
    static int started;
    HWND handle = NULL;
    (void)module; (void)thread;
    if (id != 13 /* WH_KEYBOARD_LL */ || !proc) return NULL;
    pthread_mutex_lock(&hook_lock);
    for (int i = 0; i < MAX_HOOKS && !handle; i++)
        if (!hooks[i]) { hooks[i] = (HOOKPROC)proc; handle = (HWND)&hooks[i]; }
    const char *path = getenv("TALVOVIK_KEYBOARD");
    if (handle && !started && path && *path) {
        pthread_t t;
        started = !pthread_create(&t, NULL, keyboard_reader, strdup(path));
        if (started) pthread_detach(t);
    }
    pthread_mutex_unlock(&hook_lock);
    return handle;
}
HWND SetWindowsHookEx(int, void *, void *, unsigned) __attribute__((alias("SetWindowsHookExW")));

int UnhookWindowsHookEx(HWND h)
{
    int ok = 0;
    pthread_mutex_lock(&hook_lock);
    for (int i = 0; i < MAX_HOOKS; i++)
        if (h == (HWND)&hooks[i] && hooks[i]) { hooks[i] = NULL; ok = 1; }
    pthread_mutex_unlock(&hook_lock);
    return ok;
}

intptr_t CallNextHookEx(HWND h, int code, uintptr_t wParam, intptr_t lParam)
{
    (void)h; (void)code; (void)wParam; (void)lParam;
    return 0;
}

int GetKeyboardState(unsigned char *state)
{
    if (!state) return 0;
    pthread_mutex_lock(&hook_lock);
    for (int vk = 0; vk < 256; vk++) state[vk] = held[vk] ? 0x80 : 0;
    for (int i = 0; i < 3; i++)   /* Shift, Ctrl, Alt are held when either side is */
        if (held[0xA0 + 2 * i] || held[0xA1 + 2 * i]) state[0x10 + i] = 0x80;
    pthread_mutex_unlock(&hook_lock);
    return 1;
}

/* ---------------------------------------------------------------- modules */

static void *self;
static void find_self(void)
{
    Dl_info info;
    if (dladdr((void *)find_self, &info) && info.dli_fname)
        self = dlopen(info.dli_fname, RTLD_LAZY | RTLD_NOLOAD);
    if (!self) self = &self;
}
static void *self_handle(void)
{
    static pthread_once_t once = PTHREAD_ONCE_INIT;
    pthread_once(&once, find_self);
    return self;
}

void *GetModuleHandleW(const void *name) { (void)name; return self_handle(); }
void *GetModuleHandleA(const void *) __attribute__((alias("GetModuleHandleW")));
void *GetModuleHandle(const void *) __attribute__((alias("GetModuleHandleW")));
void *LoadLibraryW(const void *name) { (void)name; return self_handle(); }
void *LoadLibraryA(const void *) __attribute__((alias("LoadLibraryW")));
void *LoadLibrary(const void *) __attribute__((alias("LoadLibraryW")));
