/* Stands in for ole32.dll's CoCreateInstance and the Windows Core Audio objects behind the
   MMDeviceEnumerator class (mmdeviceapi.h, audiopolicy.h): one default render device whose
   audio sessions are the running processes, each with a mute flag kept in memory by pid. */
#include <ctype.h>
#include <dirent.h>
#include <stddef.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef int32_t HRESULT;
typedef struct { uint32_t d1; uint16_t d2, d3; uint8_t d4[8]; } GUID;
typedef void (*slot)(void);
#define S_OK 0
#define E_NOTIMPL ((HRESULT)0x80004001)
#define E_NOINTERFACE ((HRESULT)0x80004002)
#define E_POINTER ((HRESULT)0x80004003)
#define E_OUTOFMEMORY ((HRESULT)0x8007000E)
#define E_INVALIDARG ((HRESULT)0x80070057)
#define E_NOTFOUND ((HRESULT)0x80070490)
#define REGDB_E_CLASSNOTREG ((HRESULT)0x80040154)
#define S(f) ((slot)(f))

static const GUID CLSID_MMDeviceEnumerator = {0xBCDE0395, 0xE52F, 0x467C, {0x8E, 0x3D, 0xC4, 0x57, 0x92, 0x91, 0x69, 0x2E}};
static const GUID IID_IUnknown = {0x00000000, 0x0000, 0x0000, {0xC0, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x46}};
static const GUID IID_IMMDeviceEnumerator = {0xA95664D2, 0x9614, 0x4F35, {0xA7, 0x46, 0xDE, 0x8D, 0xB6, 0x36, 0x17, 0xE6}};
static const GUID IID_IMMDevice = {0xD666063F, 0x1587, 0x4E43, {0x81, 0xF1, 0xB9, 0x48, 0xE8, 0x07, 0x36, 0x3F}};
static const GUID IID_IAudioSessionManager = {0xBFA971F1, 0x4D5E, 0x40BB, {0x93, 0x5E, 0x96, 0x70, 0x39, 0xBF, 0xBE, 0xE4}};
static const GUID IID_IAudioSessionManager2 = {0x77AA99A0, 0x1BD6, 0x484F, {0x8B, 0xC7, 0x2C, 0x65, 0x4C, 0x9A, 0x9B, 0x6F}};
static const GUID IID_IAudioSessionEnumerator = {0xE2F5BB11, 0x0570, 0x40CA, {0xAC, 0xDD, 0x3A, 0xA0, 0x12, 0x77, 0xDE, 0xE8}};
static const GUID IID_IAudioSessionControl = {0xF4B1A599, 0x7266, 0x4319, {0xA8, 0xCA, 0xE7, 0x0A, 0xCB, 0x11, 0xE8, 0xCD}};
static const GUID IID_IAudioSessionControl2 = {0xBFB7FF88, 0x7239, 0x4FC9, {0x8F, 0xA2, 0x07, 0xC9, 0x50, 0xBE, 0x9C, 0x6D}};
static const GUID IID_ISimpleAudioVolume = {0x87CE5498, 0x68D6, 0x44E5, {0x92, 0x15, 0x6D, 0xA4, 0x7E, 0xF8, 0x83, 0xD8}};

/* Every object starts with its vtable and answers QueryInterface for IUnknown and the
   interfaces in iids (NULL-terminated) with that same pointer. */
typedef struct obj
{
    const slot *vtbl;
    int refs;
    const GUID *const *iids;
    void (*destroy)(struct obj *);
} obj;

/* A session also is an ISimpleAudioVolume, a second interface pointer inside it. */
typedef struct
{
    obj o;
    const slot *vol;
    int pid;
    char name[64];
} session;

typedef struct
{
    obj o;
    int count;
    session **items;
} sessionlist;

/* Mute flags outlive the sessions, so a new enumeration sees the same state. */
static struct mute { int pid, muted; } *mutes;
static size_t nmutes;

static HRESULT notimpl(void)
{
    return E_NOTIMPL;
}

static int same(const GUID *a, const GUID *b)
{
    return memcmp(a, b, sizeof(GUID)) == 0;
}

static unsigned addref(obj *o)
{
    return __atomic_add_fetch(&o->refs, 1, __ATOMIC_SEQ_CST);
}

static unsigned release(obj *o)
{
    int n = __atomic_sub_fetch(&o->refs, 1, __ATOMIC_SEQ_CST);
    if (n == 0)
    {
        if (o->destroy)
            o->destroy(o);
        free(o);
    }
    return n;
}

static HRESULT qi(obj *o, const GUID *iid, void **out)
{
    if (!out)
        return E_POINTER;
    *out = NULL;
    if (same(iid, &IID_IUnknown))
        *out = o;
    for (const GUID *const *i = o->iids; !*out && *i; i++)
        if (same(iid, *i))
            *out = o;
    if (!*out)
        return E_NOINTERFACE;
    addref(o);
    return S_OK;
}

static obj *make(size_t size, const slot *vtbl, const GUID *const *iids, void (*destroy)(obj *))
{
    obj *o = calloc(1, size);
    if (o)
    {
        o->vtbl = vtbl;
        o->refs = 1;
        o->iids = iids;
        o->destroy = destroy;
    }
    return o;
}

/* Hands out a new reference to a freshly made object, or E_OUTOFMEMORY. */
static HRESULT give(obj *o, void **out)
{
    if (!out)
    {
        if (o)
            release(o);
        return E_POINTER;
    }
    *out = o;
    return o ? S_OK : E_OUTOFMEMORY;
}

/* ISimpleAudioVolume */
static session *of_vol(void *p)
{
    return (session *)((char *)p - offsetof(session, vol));
}

static struct mute *mute_of(int pid)
{
    for (size_t i = 0; i < nmutes; i++)
        if (mutes[i].pid == pid)
            return &mutes[i];
    struct mute *m = realloc(mutes, (nmutes + 1) * sizeof *m);
    if (!m)
        return NULL;
    mutes = m;
    mutes[nmutes].pid = pid;
    mutes[nmutes].muted = 0;
    return &mutes[nmutes++];
}

static HRESULT vol_qi(void *p, const GUID *iid, void **out)
{
    return qi(&of_vol(p)->o, iid, out);
}

static unsigned vol_addref(void *p)
{
    return addref(&of_vol(p)->o);
}

static unsigned vol_release(void *p)
{
    return release(&of_vol(p)->o);
}

static HRESULT vol_setmute(void *p, int mute, const GUID *context)
{
    session *s = of_vol(p);
    struct mute *m = mute_of(s->pid);
    (void)context;
    if (!m)
        return E_OUTOFMEMORY;
    if (m->muted != !!mute)
        fprintf(stderr, "ole32 stand-in: pid %d (%s) %s\n", s->pid, s->name, mute ? "muted" : "unmuted");
    m->muted = !!mute;
    return S_OK;
}

static HRESULT vol_getmute(void *p, int *mute)
{
    struct mute *m = mute_of(of_vol(p)->pid);
    if (!mute)
        return E_POINTER;
    if (!m)
        return E_OUTOFMEMORY;
    *mute = m->muted;
    return S_OK;
}

/* SetMasterVolume, GetMasterVolume, SetMute, GetMute */
static const slot vol_vtbl[] = {S(vol_qi), S(vol_addref), S(vol_release), S(notimpl), S(notimpl), S(vol_setmute), S(vol_getmute)};

/* IAudioSessionControl2 */
static HRESULT session_qi(obj *o, const GUID *iid, void **out)
{
    if (out && same(iid, &IID_ISimpleAudioVolume))
    {
        *out = &((session *)o)->vol;
        addref(o);
        return S_OK;
    }
    return qi(o, iid, out);
}

static HRESULT session_pid(session *s, uint32_t *pid)
{
    if (!pid)
        return E_POINTER;
    *pid = s->pid;
    return S_OK;
}

/* IAudioSessionControl's nine methods, then GetSessionIdentifier,
   GetSessionInstanceIdentifier, GetProcessId, IsSystemSoundsSession, SetDuckingPreference */
static const slot session_vtbl[] = {S(session_qi), S(addref), S(release),
    S(notimpl), S(notimpl), S(notimpl), S(notimpl), S(notimpl), S(notimpl), S(notimpl), S(notimpl), S(notimpl),
    S(notimpl), S(notimpl), S(session_pid), S(notimpl), S(notimpl)};
static const GUID *const session_iids[] = {&IID_IAudioSessionControl, &IID_IAudioSessionControl2, NULL};

static session *new_session(int pid)
{
    char path[64];
    session *s = (session *)make(sizeof(session), session_vtbl, session_iids, NULL);
    if (!s)
        return NULL;
    s->vol = vol_vtbl;
    s->pid = pid;
    snprintf(path, sizeof path, "/proc/%d/comm", pid);
    FILE *f = fopen(path, "r");
    if (f)
    {
        if (fgets(s->name, sizeof s->name, f))
            s->name[strcspn(s->name, "\n")] = 0;
        fclose(f);
    }
    return s;
}

/* IAudioSessionEnumerator */
static HRESULT list_count(sessionlist *l, int *count)
{
    if (!count)
        return E_POINTER;
    *count = l->count;
    return S_OK;
}

static HRESULT list_get(sessionlist *l, int i, void **out)
{
    if (!out)
        return E_POINTER;
    *out = NULL;
    if (i < 0 || i >= l->count)
        return E_INVALIDARG;
    addref(&l->items[i]->o);
    *out = l->items[i];
    return S_OK;
}

static void list_destroy(obj *o)
{
    sessionlist *l = (sessionlist *)o;
    for (int i = 0; i < l->count; i++)
        release(&l->items[i]->o);
    free(l->items);
}

static const slot list_vtbl[] = {S(qi), S(addref), S(release), S(list_count), S(list_get)};
static const GUID *const list_iids[] = {&IID_IAudioSessionEnumerator, NULL};

/* IAudioSessionManager2: one session per running process, read from /proc now. */
static HRESULT manager_sessions(obj *self, void **out)
{
    sessionlist *l = (sessionlist *)make(sizeof(sessionlist), list_vtbl, list_iids, list_destroy);
    DIR *d = opendir("/proc");
    struct dirent *e;
    int size = 0;
    (void)self;
    while (l && d && (e = readdir(d)))
    {
        if (!isdigit((unsigned char)e->d_name[0]))
            continue;
        if (l->count == size)
        {
            session **items = realloc(l->items, (size = size * 2 + 64) * sizeof *items);
            if (!items)
                break;
            l->items = items;
        }
        session *s = new_session(atoi(e->d_name));
        if (s)
            l->items[l->count++] = s;
    }
    if (d)
        closedir(d);
    return give((obj *)l, out);
}

/* GetAudioSessionControl, GetSimpleAudioVolume, GetSessionEnumerator, then the
   session and duck notification registrations */
static const slot manager_vtbl[] = {S(qi), S(addref), S(release), S(notimpl), S(notimpl), S(manager_sessions),
    S(notimpl), S(notimpl), S(notimpl), S(notimpl)};
static const GUID *const manager_iids[] = {&IID_IAudioSessionManager, &IID_IAudioSessionManager2, NULL};

/* IMMDevice */
static HRESULT device_activate(obj *self, const GUID *iid, uint32_t ctx, void *params, void **out)
{
    (void)self, (void)ctx, (void)params;
    if (out)
        *out = NULL;
    if (!same(iid, &IID_IAudioSessionManager) && !same(iid, &IID_IAudioSessionManager2))
        return E_NOINTERFACE;
    return give(make(sizeof(obj), manager_vtbl, manager_iids, NULL), out);
}

/* Activate, OpenPropertyStore, GetId, GetState */
static const slot device_vtbl[] = {S(qi), S(addref), S(release), S(device_activate), S(notimpl), S(notimpl), S(notimpl)};
static const GUID *const device_iids[] = {&IID_IMMDevice, NULL};

/* IMMDeviceEnumerator: the default render endpoint, whatever the role. */
static HRESULT enum_default(obj *self, int flow, int role, void **out)
{
    (void)self, (void)role;
    if (out)
        *out = NULL;
    if (flow != 0)
        return E_NOTFOUND;
    return give(make(sizeof(obj), device_vtbl, device_iids, NULL), out);
}

/* EnumAudioEndpoints, GetDefaultAudioEndpoint, GetDevice, then the endpoint
   notification registrations */
static const slot enum_vtbl[] = {S(qi), S(addref), S(release), S(notimpl), S(enum_default), S(notimpl), S(notimpl), S(notimpl)};
static const GUID *const enum_iids[] = {&IID_IMMDeviceEnumerator, NULL};

HRESULT CoCreateInstance(const GUID *clsid, void *outer, uint32_t ctx, const GUID *iid, void **out)
{
    (void)outer, (void)ctx;
    if (!out)
        return E_POINTER;
    *out = NULL;
    if (!same(clsid, &CLSID_MMDeviceEnumerator))
        return REGDB_E_CLASSNOTREG;
    obj *o = make(sizeof(obj), enum_vtbl, enum_iids, NULL);
    if (!o)
        return E_OUTOFMEMORY;
    HRESULT hr = qi(o, iid, out);
    release(o);
    return hr;
}
