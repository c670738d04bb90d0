/* Stand-in for the Windows user32.dll on X11: the window calls Misterio makes on other
 * programs' windows (NativeMethods.cs), done on the real X server. A window handle is an X
 * window id; a call acts on its top-level window (the ancestor that is a direct child of the
 * root), because Mono's Form.Handle is an inner client window. Hiding unmaps, the owner's
 * pid comes from the X-Resource extension, and a hotkey is a key grab on the root window,
 * watched by a thread of our own that sends WM_HOTKEY as the ClientMessage Mono's WinForms
 * loop takes for a posted message (atom _SWF_PostMessageAtom).
 * Calls use one X connection (guarded by a mutex); the hotkey thread uses a second one. */
#include <X11/Xlib.h>
#include <X11/Xutil.h>
#include <X11/Xatom.h>
#include <X11/XKBlib.h>
#include <X11/keysym.h>
#include <X11/extensions/XRes.h>
#include <fcntl.h>
#include <pthread.h>
#include <poll.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

#define EXPORT __attribute__((visibility("default")))
#define HWND(h) ((Window)(uintptr_t)(h))

typedef struct { int length, flags, showCmd, minX, minY, maxX, maxY, left, top, right, bottom; } WINDOWPLACEMENT;

static pthread_mutex_t lock_ = PTHREAD_MUTEX_INITIALIZER;
static Display *dpy;          /* connection for calls, used under lock_ */
static Display *hk_dpy;       /* connection of the hotkey thread */
static volatile int err, hk_err;
static XErrorHandler chained; /* the handler that was there before ours (Mono's) */

/* Records errors on our connections instead of exiting; passes others on. */
static int on_error(Display *d, XErrorEvent *e)
{
    if (d == dpy) err = e->error_code;
    else if (d == hk_dpy) hk_err = e->error_code;
    else if (chained) return chained(d, e);
    return 0;
}

/* Handlers are process-wide and Mono sets its own when WinForms starts, so ours is put back
 * each time, keeping Mono's as the one errors on its connection go to. */
static void own_errors(void)
{
    XErrorHandler p = XSetErrorHandler(on_error);
    if (p != on_error) chained = p;
}

/* Takes the lock and opens the connection on first use; 0 (unlocked) when there is no X. */
static Display *enter(void)
{
    pthread_mutex_lock(&lock_);
    if (!dpy) dpy = XOpenDisplay(NULL);
    if (!dpy) { pthread_mutex_unlock(&lock_); return NULL; }
    own_errors();
    err = 0;
    return dpy;
}

static int leave(int ret)
{
    XFlush(dpy);
    pthread_mutex_unlock(&lock_);
    return ret;
}

/* The ancestor of w that is a child of the root; 0 for a missing window or the root. */
static Window top(Window w)
{
    Window root, parent, *kids;
    unsigned n;
    for (;;) {
        if (!w || !XQueryTree(dpy, w, &root, &parent, &kids, &n)) return 0;
        if (kids) XFree(kids);
        if (w == root || !parent) return 0;
        if (parent == root) return w;
        w = parent;
    }
}

/* ---- window styles: kept per window, nothing on X reads them ---- */

#define GWL_EXSTYLE (-20)
static struct { Window w; int style; } styles[256];

static int *style_of(Window w, int add)
{
    int i, free_ = -1;
    for (i = 0; i < 256; i++) {
        if (styles[i].w == w) return &styles[i].style;
        if (!styles[i].w && free_ < 0) free_ = i;
    }
    if (!add) return NULL;
    if (free_ < 0) free_ = (int)(w % 256); /* table full: reuse a slot */
    styles[free_].w = w;
    styles[free_].style = 0;
    return &styles[free_].style;
}

EXPORT int GetWindowLong(void *hWnd, int nIndex)
{
    if (!enter()) return 0;
    Window t = top(HWND(hWnd));
    int *s = (t && nIndex == GWL_EXSTYLE) ? style_of(t, 0) : NULL;
    return leave(s ? *s : 0);
}

EXPORT int SetWindowLong(void *hWnd, int nIndex, int dwNewLong)
{
    if (!enter()) return 0;
    Window t = top(HWND(hWnd));
    int old = 0, *s = (t && nIndex == GWL_EXSTYLE) ? style_of(t, 1) : NULL;
    if (s) { old = *s; *s = dwNewLong; }
    return leave(old);
}

/* ---- placement, stacking, visibility, focus ---- */

#define SWP_NOSIZE 1
#define SWP_NOMOVE 2

EXPORT int SetWindowPos(void *hWnd, void *hWndInsertAfter, int X, int Y, int cx, int cy, unsigned uFlags)
{
    if (!enter()) return 0;
    Window t = top(HWND(hWnd));
    if (!t) return leave(0);
    intptr_t after = (intptr_t)hWndInsertAfter;
    if (after == 0 || after == -1) XRaiseWindow(dpy, t);   /* HWND_TOP, HWND_TOPMOST */
    else if (after == 1) XLowerWindow(dpy, t);             /* HWND_BOTTOM */
    if (!(uFlags & SWP_NOMOVE)) XMoveWindow(dpy, t, X, Y);
    if (!(uFlags & SWP_NOSIZE) && cx > 0 && cy > 0) XResizeWindow(dpy, t, cx, cy);
    XSync(dpy, False);
    return leave(!err);
}

EXPORT int GetWindowPlacement(void *hWnd, WINDOWPLACEMENT *p)
{
    XWindowAttributes a;
    if (!p || !enter()) return 0;
    Window t = top(HWND(hWnd));
    if (!t || !XGetWindowAttributes(dpy, t, &a)) return leave(0);
    p->flags = 0;
    p->showCmd = a.map_state == IsViewable ? 1 : 0;      /* SW_SHOWNORMAL or SW_HIDE */
    p->minX = p->minY = p->maxX = p->maxY = -1;
    p->left = a.x;
    p->top = a.y;
    p->right = a.x + a.width;
    p->bottom = a.y + a.height;
    return leave(1);
}

EXPORT int SetWindowPlacement(void *hWnd, const WINDOWPLACEMENT *p)
{
    if (!p || !enter()) return 0;
    Window t = top(HWND(hWnd));
    if (!t) return leave(0);
    int w = p->right - p->left, h = p->bottom - p->top;
    if (w > 0 && h > 0) XMoveResizeWindow(dpy, t, p->left, p->top, w, h);
    else XMoveWindow(dpy, t, p->left, p->top);
    if (p->showCmd) XMapWindow(dpy, t);
    else XUnmapWindow(dpy, t);
    XSync(dpy, False);
    return leave(!err);
}

static int viewable(Window t)
{
    XWindowAttributes a;
    return t && XGetWindowAttributes(dpy, t, &a) && a.map_state == IsViewable;
}

EXPORT int ShowWindow(void *hWnd, unsigned nCmdShow)
{
    if (!enter()) return 0;
    Window t = top(HWND(hWnd));
    int was = viewable(t);
    if (t) {
        if (nCmdShow == 0) XUnmapWindow(dpy, t); /* SW_HIDE */
        else XMapWindow(dpy, t);
    }
    return leave(was);
}

EXPORT int IsWindowVisible(void *hWnd)
{
    if (!enter()) return 0;
    return leave(viewable(top(HWND(hWnd))));
}

EXPORT int SetForegroundWindow(void *hWnd)
{
    if (!enter()) return 0;
    Window t = top(HWND(hWnd));
    if (!t) return leave(0);
    XRaiseWindow(dpy, t);
    XSetInputFocus(dpy, t, RevertToPointerRoot, CurrentTime);
    XSync(dpy, False);
    return leave(!err);
}

EXPORT void *GetForegroundWindow(void)
{
    Window f, root, child;
    int revert, rx, ry, x, y;
    unsigned mask;
    if (!enter()) return NULL;
    root = DefaultRootWindow(dpy);
    XGetInputFocus(dpy, &f, &revert);
    if (f == None || f == PointerRoot || f == root) {
        /* No window manager: focus follows the pointer, so the window under it holds it. */
        f = None;
        if (XQueryPointer(dpy, root, &root, &child, &rx, &ry, &x, &y, &mask)) f = child;
    }
    f = top(f);
    leave(0);
    return (void *)(uintptr_t)f;
}

/* ---- owner and title ---- */

EXPORT unsigned GetWindowThreadProcessId(void *hWnd, int *lpdwProcessId)
{
    XResClientIdSpec spec;
    XResClientIdValue *ids = NULL;
    long n = 0, i;
    int pid = 0;
    if (lpdwProcessId) *lpdwProcessId = 0;
    if (!enter()) return 0;
    /* The client that created the window itself, not a frame a window manager put round it. */
    Window w = HWND(hWnd);
    if (!top(w)) return leave(0);
    spec.client = w;
    spec.mask = XRES_CLIENT_ID_PID_MASK;
    if (XResQueryClientIds(dpy, 1, &spec, &n, &ids) == Success) {
        for (i = 0; i < n && pid <= 0; i++)
            if (XResGetClientIdType(&ids[i]) == XRES_CLIENT_ID_PID) pid = XResGetClientPid(&ids[i]);
        XResClientIdsDestroy(n, ids);
    }
    if (pid < 0) pid = 0;
    if (lpdwProcessId) *lpdwProcessId = pid;
    return leave((unsigned)pid); /* the pid stands for the thread id: nonzero when known */
}

/* The window's title as UTF-8 (malloc'd, NULL if none): _NET_WM_NAME, else WM_NAME. */
static char *title(Window w)
{
    Atom utf8 = XInternAtom(dpy, "UTF8_STRING", False), type;
    int format;
    unsigned long n, after;
    unsigned char *data = NULL;
    char *s = NULL;
    XTextProperty tp;
    if (XGetWindowProperty(dpy, w, XInternAtom(dpy, "_NET_WM_NAME", False), 0, 65536, False,
                           utf8, &type, &format, &n, &after, &data) == Success && data && type == utf8) {
        s = strdup((char *)data);
    } else if (XGetWMName(dpy, w, &tp) && tp.value) {
        if (tp.encoding == XA_STRING) { /* Latin-1 */
            unsigned long i;
            char *o = s = malloc(tp.nitems * 2 + 1);
            for (i = 0; i < tp.nitems; i++) {
                unsigned char c = tp.value[i];
                if (c < 0x80) *o++ = c;
                else { *o++ = 0xC0 | (c >> 6); *o++ = 0x80 | (c & 0x3F); }
            }
            *o = 0;
        } else {
            s = strndup((char *)tp.value, tp.nitems);
        }
        XFree(tp.value);
    }
    if (data) XFree(data);
    return s;
}

static char *title_of(void *hWnd)
{
    Window t = top(HWND(hWnd));
    char *s = t ? title(t) : NULL;
    if (t && !s && t != HWND(hWnd)) s = title(HWND(hWnd));
    return s;
}

EXPORT int GetWindowTextLength(void *hWnd)
{
    if (!enter()) return 0;
    char *s = title_of(hWnd);
    int n = s ? (int)strlen(s) : 0;
    free(s);
    return leave(n);
}

EXPORT int GetWindowText(void *hWnd, char *lpString, int nMaxCount)
{
    if (!lpString || nMaxCount <= 0 || !enter()) return 0;
    char *s = title_of(hWnd);
    int n = s ? (int)strlen(s) : 0;
    if (n > nMaxCount - 1) n = nMaxCount - 1;
    if (n) memcpy(lpString, s, n);
    lpString[n] = 0;
    free(s);
    return leave(n);
}

/* The root's children, top of the stacking order first; stops when cb returns 0. */
EXPORT int EnumWindows(int (*cb)(void *hwnd, void *lParam), void *lParam)
{
    Window root, parent, *kids = NULL;
    unsigned n = 0;
    if (!cb || !enter()) return 0;
    if (!XQueryTree(dpy, DefaultRootWindow(dpy), &root, &parent, &kids, &n)) return leave(0);
    leave(0); /* unlocked: the callback calls back into us */
    while (n-- > 0)
        if (!cb((void *)(uintptr_t)kids[n], lParam)) break;
    if (kids) XFree(kids);
    return 1;
}

/* ---- hotkeys ---- */

#define MOD_ALT 1
#define MOD_CONTROL 2
#define MOD_SHIFT 4
#define MOD_WIN 8
#define WM_HOTKEY 0x0312
#define MAXHK 128
#define MODS (ShiftMask | ControlMask | Mod1Mask | Mod4Mask)

static struct hotkey { Window w; int id; unsigned mods, vk; } hks[MAXHK]; /* under lock_ */
static int nhk;
static int wake[2] = { -1, -1 }; /* pipe that tells the thread the table changed */
static pthread_t thread;

/* Windows virtual-key code to X keysym; NoSymbol for one not known here. */
static KeySym keysym(unsigned vk)
{
    static const unsigned short map[][2] = {
        { 0x08, XK_BackSpace }, { 0x09, XK_Tab }, { 0x0D, XK_Return }, { 0x13, XK_Pause },
        { 0x1B, XK_Escape }, { 0x20, XK_space }, { 0x21, XK_Prior }, { 0x22, XK_Next },
        { 0x23, XK_End }, { 0x24, XK_Home }, { 0x25, XK_Left }, { 0x26, XK_Up },
        { 0x27, XK_Right }, { 0x28, XK_Down }, { 0x2C, XK_Print }, { 0x2D, XK_Insert },
        { 0x2E, XK_Delete }, { 0x6A, XK_KP_Multiply }, { 0x6B, XK_KP_Add },
        { 0x6D, XK_KP_Subtract }, { 0x6E, XK_KP_Decimal }, { 0x6F, XK_KP_Divide },
        { 0x91, XK_Scroll_Lock }, { 0xBA, XK_semicolon }, { 0xBB, XK_equal },
        { 0xBC, XK_comma }, { 0xBD, XK_minus }, { 0xBE, XK_period }, { 0xBF, XK_slash },
        { 0xC0, XK_grave }, { 0xDB, XK_bracketleft }, { 0xDC, XK_backslash },
        { 0xDD, XK_bracketright }, { 0xDE, XK_apostrophe },
    };
    unsigned i;
    if (vk >= 'A' && vk <= 'Z') return XK_a + (vk - 'A');
    if (vk >= '0' && vk <= '9') return XK_0 + (vk - '0');
    if (vk >= 0x60 && vk <= 0x69) return XK_KP_0 + (vk - 0x60);
    if (vk >= 0x70 && vk <= 0x87) return XK_F1 + (vk - 0x70);
    for (i = 0; i < sizeof map / sizeof map[0]; i++)
        if (map[i][0] == vk) return map[i][1];
    return NoSymbol;
}

static unsigned xmods(unsigned m)
{
    return (m & MOD_ALT ? Mod1Mask : 0) | (m & MOD_CONTROL ? ControlMask : 0) |
           (m & MOD_SHIFT ? ShiftMask : 0) | (m & MOD_WIN ? Mod4Mask : 0);
}

/* Grabs (keycode, mask) with and without CapsLock/NumLock, or releases it. */
static void grab(int kc, unsigned mask, int on)
{
    static const unsigned extra[] = { 0, LockMask, Mod2Mask, LockMask | Mod2Mask };
    Window root = DefaultRootWindow(hk_dpy);
    int i;
    for (i = 0; i < 4; i++) {
        if (on) XGrabKey(hk_dpy, kc, mask | extra[i], root, False, GrabModeAsync, GrabModeAsync);
        else XUngrabKey(hk_dpy, kc, mask | extra[i], root);
    }
}

/* The (keycode, mask) pairs the thread holds on the server; under lock_. */
static struct grabbed { int kc; unsigned mask; } held[MAXHK];
static int nheld;

/* Whether (kc, mask) is among the n pairs of set. */
static int has(const struct grabbed *set, int n, int kc, unsigned mask)
{
    while (n-- > 0)
        if (set[n].kc == kc && set[n].mask == mask) return 1;
    return 0;
}

/* Makes the thread's grabs match the table: releases the ones no longer used, adds new ones.
 * All under lock_, so RegisterHotKey sees held as it stands on the server. */
static void sync_grabs(void)
{
    struct grabbed want[MAXHK];
    int nwant = 0, i;
    pthread_mutex_lock(&lock_);
    for (i = 0; i < nhk; i++) {
        KeySym ks = keysym(hks[i].vk);
        int kc = ks == NoSymbol ? 0 : XKeysymToKeycode(hk_dpy, ks);
        if (!kc) continue;
        if (!has(want, nwant, kc, xmods(hks[i].mods))) { want[nwant].kc = kc; want[nwant++].mask = xmods(hks[i].mods); }
    }
    own_errors();
    for (i = 0; i < nheld; i++)
        if (!has(want, nwant, held[i].kc, held[i].mask)) grab(held[i].kc, held[i].mask, 0);
    for (i = 0; i < nwant; i++)
        if (!has(held, nheld, want[i].kc, want[i].mask)) grab(want[i].kc, want[i].mask, 1);
    memcpy(held, want, sizeof want);
    nheld = nwant;
    hk_err = 0;
    /* a key another program grabbed after RegisterHotKey looked gives BadAccess: it stays dead */
    XSync(hk_dpy, False);
    pthread_mutex_unlock(&lock_);
}

/* One WM_HOTKEY per press to each window that registered the key. */
static void pressed(XKeyEvent *e)
{
    Atom post = XInternAtom(hk_dpy, "_SWF_PostMessageAtom", False);
    struct hotkey hit[MAXHK];
    int n = 0, i;
    pthread_mutex_lock(&lock_);
    for (i = 0; i < nhk; i++) {
        KeySym ks = keysym(hks[i].vk);
        if (ks != NoSymbol && XKeysymToKeycode(hk_dpy, ks) == e->keycode &&
            xmods(hks[i].mods) == (e->state & MODS))
            hit[n++] = hks[i];
    }
    pthread_mutex_unlock(&lock_);
    own_errors();
    for (i = 0; i < n; i++) {
        XEvent m;
        memset(&m, 0, sizeof m);
        m.xclient.type = ClientMessage;
        m.xclient.window = hit[i].w;
        m.xclient.message_type = post;
        m.xclient.format = 32;
        m.xclient.data.l[0] = (long)hit[i].w;
        m.xclient.data.l[1] = WM_HOTKEY;
        m.xclient.data.l[2] = hit[i].id;
        m.xclient.data.l[3] = (long)((hit[i].vk << 16) | (hit[i].mods & 7));
        XSendEvent(hk_dpy, hit[i].w, False, NoEventMask, &m);
    }
    XFlush(hk_dpy);
}

static void *hotkey_thread(void *unused)
{
    static unsigned char down[256];
    char buf[64];
    (void)unused;
    Display *d = XOpenDisplay(NULL);
    if (!d) return NULL;
    hk_dpy = d;
    own_errors();
    XkbSetDetectableAutoRepeat(d, True, NULL); /* a held key repeats presses without releases */
    sync_grabs();
    for (;;) {
        while (XPending(d)) {
            XEvent e;
            XNextEvent(d, &e);
            if (e.type == KeyPress && !down[e.xkey.keycode]) {
                down[e.xkey.keycode] = 1;
                pressed(&e.xkey);
            } else if (e.type == KeyRelease) {
                down[e.xkey.keycode] = 0;
            }
        }
        struct pollfd p[2] = { { ConnectionNumber(d), POLLIN, 0 }, { wake[0], POLLIN, 0 } };
        poll(p, 2, -1);
        if (p[1].revents & POLLIN) {
            if (read(wake[0], buf, sizeof buf) <= 0) return NULL;
            sync_grabs();
        }
    }
}

/* Under lock_: starts the thread on first use and tells it the table changed. */
static void changed(void)
{
    if (wake[0] < 0) {
        if (pipe(wake)) { wake[0] = wake[1] = -1; return; }
        fcntl(wake[1], F_SETFL, O_NONBLOCK); /* never blocks us, even with no thread reading */
        if (pthread_create(&thread, NULL, hotkey_thread, NULL)) return;
        pthread_detach(thread);
    }
    if (write(wake[1], "x", 1) < 0) return;
}

/* Windows frees the hotkeys of a destroyed window: registrations of windows gone are dropped. */
static void forget_gone(void)
{
    XWindowAttributes a;
    int i;
    if (!enter()) return;
    for (i = nhk - 1; i >= 0; i--)
        if (!XGetWindowAttributes(dpy, hks[i].w, &a)) hks[i] = hks[--nhk];
    leave(0);
}

/* As on Windows, keys that another hotkey holds fail: one in the table, or another program's,
 * whose grab on the root refuses a grab of ours with BadAccess (one the thread holds is ours). */
EXPORT int RegisterHotKey(void *hWnd, int id, unsigned fsModifiers, unsigned vk)
{
    int i, kc;
    KeySym ks = keysym(vk);
    unsigned mask = xmods(fsModifiers);
    forget_gone();
    if (!enter()) return 0;
    for (i = 0; i < nhk; i++)
        if (hks[i].vk == vk && xmods(hks[i].mods) == mask) return leave(0);
    kc = ks == NoSymbol ? 0 : XKeysymToKeycode(dpy, ks);
    if (kc && !has(held, nheld, kc, mask)) {
        XGrabKey(dpy, kc, mask, DefaultRootWindow(dpy), False, GrabModeAsync, GrabModeAsync);
        XSync(dpy, False);
        if (err) return leave(0);
        XUngrabKey(dpy, kc, mask, DefaultRootWindow(dpy));
        XSync(dpy, False); /* let go before the thread grabs it */
    }
    if (nhk == MAXHK) {
        fprintf(stderr, "user32: more than %d hotkeys, id %d not grabbed\n", MAXHK, id);
        return leave(0);
    }
    hks[nhk].w = HWND(hWnd);
    hks[nhk].id = id;
    hks[nhk].mods = fsModifiers;
    hks[nhk++].vk = vk;
    changed();
    return leave(1);
}

EXPORT int UnregisterHotKey(void *hWnd, int id)
{
    int i, found = 0;
    pthread_mutex_lock(&lock_);
    for (i = 0; i < nhk; i++)
        if (hks[i].w == HWND(hWnd) && hks[i].id == id) { hks[i] = hks[--nhk]; found = 1; break; }
    if (found) changed();
    pthread_mutex_unlock(&lock_);
    return found;
}
