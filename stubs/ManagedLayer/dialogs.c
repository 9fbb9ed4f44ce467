/* Stand-in for ManagedLayer.dll (see server.c): the media, GPS and serial-port (TSP) dialogs of a
 * device channel, as CuDialog and DialogNode open them. No media flows: an open reports through
 * the dialog's event callback that it opened (event 1, DialogNode's 4; error 0) when the device is
 * there and online and the channel exists, else that it failed; an update of the media direction
 * reports event 2 with the new direction; close forgets the dialog (DialogNode's with event 3).
 * An open media dialog renders: every 200 ms the after-render callback (SetAfterRender) hears the
 * time of its frame (microseconds since 1970 UTC) for each DialogNode dialog of a login. A local
 * recording (CuSetRecordStorageParam with a folder, playback.c) names its file in that folder
 * (device_channel_date_time.mkv; a user agent's camera: its id for the device's), lets the storage
 * callback place it (event 4: the caller rewrites the name), opens it (event 5) and writes the
 * stream's bytes (1 Mbit/s) as time passes, until a storage with an empty folder or the close ends
 * it (event 6, the end's time). */
#define _GNU_SOURCE
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>
#include "ManagedLayer.h"

#define MAX_DIALOGS 64
#define TICK_MS 200
#define BYTES_PER_MS 125 /* 1 Mbit/s */

typedef void (*DialogEvent)(void *dialog, int eventCode, int errorCode, int mediaDir);
typedef void (*ChannelDialogEvent)(void *dialog, int eventCode, EventCommon *param);
typedef void (*DialogEventV2)(void *dialog, int eventCode, int errorCode, int mediaDir, void *userData);
typedef void (*StorageEvent)(void *dialog, int eventCode, int errorCode, char *fileName, int64_t timeStamp, void *userData);
typedef void (*AfterRender)(void *dialog, int mediaType, int64_t pts);
typedef struct { int id, mediaDir; DialogEvent onEvent; ChannelDialogEvent onChannelEvent; DialogEventV2 onEventV2;
    char pu[32], client[32]; int channel, applier; void *session; StorageEvent onStorage; FILE *rec; int64_t recAt; char recName[1024];
    char recId[32]; /* the id a recording is named by: the device's, or a user agent's own (no device's) */ } Dialog;
#pragma pack(push, 1)
/* the head of GARNEMEX_DialogParam: the fields read here */
typedef struct { int iSize; void *hSession; int iTargetCount; DialogTarget *pTarget; int iAVStreamDir; } DialogParam;
#pragma pack(pop)
typedef struct { Dialog d; int eventCode, errorCode; } DialogJob;

static Dialog dialogs[MAX_DIALOGS]; static int dialogCount, nextDialog = 1;
static AfterRender afterRender;

static int64_t nowUs(void) { struct timespec t; clock_gettime(CLOCK_REALTIME, &t); return t.tv_sec * 1000000LL + t.tv_nsec / 1000; }

/* a recording's bytes up to now (lock held) */
static void recordTo(Dialog *d, int64_t now)
{
    static const char zeros[BYTES_PER_MS];
    for (; d->rec && d->recAt + 1000 <= now; d->recAt += 1000) fwrite(zeros, 1, sizeof zeros, d->rec);
}

/* ends a dialog's recording (lock held); 1 when there was one, its name and end given out */
static int recordEnd(Dialog *d, char *name, int64_t *at)
{
    if (!d->rec) return 0;
    recordTo(d, *at = nowUs()); fclose(d->rec); d->rec = NULL;
    memcpy(name, d->recName, sizeof d->recName);
    return 1;
}

typedef struct { AfterRender onRender; int64_t now; int n; void *h[MAX_DIALOGS]; } Frames;

/* one round of frames, from a thread of its own: a thread that runs the caller's code ends */
static void *renderFrames(void *arg)
{
    Frames *f = arg;
    for (int i = 0; i < f->n; i++) f->onRender(f->h[i], 2, f->now);
    free(f);
    return NULL;
}

static void *render(void *arg)
{
    for (;;) {
        usleep(TICK_MS * 1000);
        Frames *f = calloc(1, sizeof *f); pthread_t t;
        f->now = nowUs();
        pthread_mutex_lock(&lock);
        for (int i = 0; i < dialogCount; i++) {
            recordTo(&dialogs[i], f->now);
            if (dialogs[i].onEventV2 && sessionValid(dialogs[i].session)) f->h[f->n++] = (void *)(intptr_t)dialogs[i].id;
        }
        f->onRender = afterRender;
        pthread_mutex_unlock(&lock);
        if (f->n && f->onRender && pthread_create(&t, NULL, renderFrames, f) == 0) pthread_detach(t); else free(f);
    }
    return NULL;
}

static void renderStart(void)
{
    pthread_t t;
    if (pthread_create(&t, NULL, render, NULL) == 0) pthread_detach(t);
}

EXPORT int ManagedLayer_SetAfterRender(void *sdk, AfterRender onRender)
{
    pthread_mutex_lock(&lock);
    afterRender = onRender;
    pthread_mutex_unlock(&lock);
    return 0;
}

static void *report(void *arg)
{
    DialogJob *j = arg;
    usleep(20000);
    void *h = (void *)(intptr_t)j->d.id;
    if (j->d.onEvent) j->d.onEvent(h, j->eventCode, j->errorCode, j->d.mediaDir);
    if (j->d.onChannelEvent) { EventCommon ev = { j->errorCode }; j->d.onChannelEvent(h, j->eventCode, &ev); }
    if (j->d.onEventV2) j->d.onEventV2(h, j->eventCode, j->errorCode, j->d.mediaDir, NULL);
    free(j);
    return NULL;
}

static void post(const Dialog *d, int eventCode, int errorCode)
{
    pthread_t t; DialogJob *j = malloc(sizeof *j);
    j->d = *d; j->eventCode = eventCode; j->errorCode = errorCode;
    if (pthread_create(&t, NULL, report, j) == 0) pthread_detach(t); else free(j);
}

static int openDialog(void **hDialog, void *session, const char *puId, int channel, int mediaDir, DialogEvent onEvent, ChannelDialogEvent onChannelEvent, DialogEventV2 onEventV2, void *onStorage)
{
    static pthread_once_t rendering = PTHREAD_ONCE_INIT;
    int online = 0, error;
    pthread_once(&rendering, renderStart);
    pthread_mutex_lock(&lock);
    if (!sessionValid(session) || dialogCount >= MAX_DIALOGS) { pthread_mutex_unlock(&lock); return RESULT_E_NOTFOUND; }
    void *found = findDeviceChannel(puId, channel, &online);
    error = !found ? RESULT_E_NOTFOUND : !online ? RESULT_E_PU_NOT_ONLINE : 0;
    Dialog *d = &dialogs[dialogCount++];
    memset(d, 0, sizeof *d);
    d->id = nextDialog++; d->mediaDir = mediaDir; d->onEvent = onEvent; d->onChannelEvent = onChannelEvent; d->onEventV2 = onEventV2;
    d->session = session; d->onStorage = (StorageEvent)onStorage;
    *hDialog = (void *)(intptr_t)d->id;
    post(d, onEventV2 ? 4 : 1, error);
    char user[32];
    if (error) *d = dialogs[--dialogCount];
    else if (sessionUser(session, d->client, user, &d->applier)) {
        copy(d->recId, deviceId(puId, d->pu) ? d->pu : puId, sizeof d->recId);
        d->channel = channel;
        logDialog(d->id, d->client, user, d->applier, d->pu, channel, mediaDir);
    }
    pthread_mutex_unlock(&lock);
    return 0;
}

EXPORT int ManagedLayer_CuOpenDialog(void *sdk, void **hDialog, void *session, const char *puId, int channel, void *hWnd,
    void *rect, int mediaDir, int volume, void *network, DialogEvent onEvent, void *onStorageEvent)
{
    return openDialog(hDialog, session, puId, channel, mediaDir, onEvent, NULL, NULL, onStorageEvent);
}

EXPORT int ManagedLayer_CuOpenGpsDialog(void *sdk, void **hDialog, void *session, const char *puId, int channel, ChannelDialogEvent onEvent, void *onData)
{
    return openDialog(hDialog, session, puId, channel, 0, NULL, onEvent, NULL, NULL);
}

EXPORT int ManagedLayer_CuOpenTspDialog(void *sdk, void **hDialog, void *session, const char *puId, int channel, int readEnable, int writeEnable,
    ChannelDialogEvent onEvent, void *onData)
{
    return openDialog(hDialog, session, puId, channel, 0, NULL, onEvent, NULL, NULL);
}

/* DialogNode's dialog: one target, a device channel */
EXPORT int ManagedLayer_OpenDialog(void *sdk, void **hDialog, const DialogParam *param, void *ctrlParam, DialogEventV2 onEvent, void *onStorageEvent)
{
    if (!param || param->iTargetCount < 1 || !param->pTarget) return RESULT_E_NOTFOUND;
    return openDialog(hDialog, param->hSession, param->pTarget->szID, param->pTarget->iIndexMajor, param->iAVStreamDir, NULL, NULL, onEvent, onStorageEvent);
}

static Dialog *findDialog(void *h)
{
    for (int i = 0; i < dialogCount; i++) if (dialogs[i].id == (int)(intptr_t)h) return &dialogs[i];
    return NULL;
}

/* forgets a dialog, ending its recording (lock held, released); eventCode > 0: its close reported */
static void closeDialog(Dialog *d, int eventCode)
{
    char name[sizeof d->recName]; int64_t at; void *h = (void *)(intptr_t)d->id; StorageEvent onStorage = d->onStorage;
    int recorded = recordEnd(d, name, &at);
    if (eventCode) post(d, eventCode, 0);
    logDialog(d->id, NULL, NULL, 0, NULL, 0, 0); *d = dialogs[--dialogCount];
    pthread_mutex_unlock(&lock);
    if (recorded && onStorage) onStorage(h, 6, 0, name, at, NULL);
}

EXPORT int ManagedLayer_CloseDialog(void *sdk, void *hDialog)
{
    pthread_mutex_lock(&lock);
    Dialog *d = findDialog(hDialog);
    if (d) closeDialog(d, 3); else pthread_mutex_unlock(&lock);
    return d ? 0 : RESULT_E_NOTFOUND;
}

/* A live dialog's local recording into the folder (a path of this machine), or its end ("") */
int dialogRecord(void *hDialog, const char *folder)
{
    char name[sizeof dialogs[0].recName] = "", last[sizeof name]; int64_t at = nowUs(); time_t now = at / 1000000; struct tm tm;
    pthread_mutex_lock(&lock);
    Dialog *d = findDialog(hDialog);
    StorageEvent onStorage = d ? d->onStorage : NULL;
    int ended = d && recordEnd(d, last, &at);
    if (d && folder[0]) {
        localtime_r(&now, &tm);
        size_t len = snprintf(name, sizeof name, "%s/%s_%02d_", folder, d->recId, d->channel);
        strftime(name + len, sizeof name - len, "%Y%m%d_%H%M%S.mkv", &tm);
    }
    pthread_mutex_unlock(&lock);
    if (!d) return RESULT_E_NOTFOUND;
    if (ended && onStorage) onStorage(hDialog, 6, 0, last, at, NULL);
    if (!folder[0]) return 0;
    if (!onStorage) return RESULT_E_FAILED;
    onStorage(hDialog, 4, 0, name, at, NULL); /* the caller places the file: its name rewritten */
    char path[sizeof name]; copy(path, name, sizeof path);
    for (char *c = path; *c; c++) if (*c == '\\') *c = '/';
    pthread_mutex_lock(&lock);
    if ((d = findDialog(hDialog)) && (d->rec = fopen(path, "wb"))) { d->recAt = at; memcpy(d->recName, name, sizeof name); }
    FILE *opened = d ? d->rec : NULL;
    pthread_mutex_unlock(&lock);
    onStorage(hDialog, 5, opened ? 0 : RESULT_E_FAILED, name, at, NULL);
    return opened ? 0 : RESULT_E_FAILED;
}

EXPORT int ManagedLayer_CuUpdateDialog(void *sdk, void *hDialog, int mediaDir)
{
    int ret = RESULT_E_NOTFOUND;
    pthread_mutex_lock(&lock);
    Dialog *d = findDialog(hDialog);
    if (d) { d->mediaDir = mediaDir; post(d, 2, 0); ret = 0; }
    pthread_mutex_unlock(&lock);
    return ret;
}

EXPORT int ManagedLayer_UpdateDialog(void *sdk, void *hDialog, const DialogParam *param)
{
    return param ? ManagedLayer_CuUpdateDialog(sdk, hDialog, param->iAVStreamDir) : RESULT_E_NOTFOUND;
}

/* What is written to a device's serial port goes nowhere: nothing answers on it. */
EXPORT int ManagedLayer_CuWriteTspDialog(void *sdk, void *hDialog, const void *data, int len)
{
    pthread_mutex_lock(&lock);
    int ret = findDialog(hDialog) ? 0 : RESULT_E_NOTFOUND;
    pthread_mutex_unlock(&lock);
    return ret;
}

/* The open media dialogs of a device channel (channel < 0: all its channels; puId empty: every
 * device's), as the server's dialog records: the client asks, the device answers, through the
 * first VTDU (lock held). */
int dialogInfos(const char *puId, int channel, const char *vtduId, CmsDialogInfo *out, int most)
{
    int n = 0;
    for (int i = 0; i < dialogCount && n < most; i++) {
        Dialog *d = &dialogs[i];
        if (!d->pu[0] || (puId[0] && strcmp(puId, d->pu)) || (channel >= 0 && channel != d->channel)) continue;
        CmsDialogInfo *r = &out[n++]; memset(r, 0, sizeof *r);
        r->iChannelIndex = d->channel; r->iPathWay = 1; copy(r->szVTDUID, vtduId, 32);
        copy(r->stRequestor.szID, d->client, 32); r->stRequestor.iApplierID = d->applier; r->stRequestor.iMediaDir = d->mediaDir;
        copy(r->stTarget.szID, d->pu, 32); r->stTarget.iMediaDir = d->mediaDir;
    }
    return n;
}

EXPORT int ManagedLayer_CuCloseDialog(void *sdk, void *hDialog)
{
    pthread_mutex_lock(&lock);
    Dialog *d = findDialog(hDialog);
    if (d) closeDialog(d, 0); else pthread_mutex_unlock(&lock);
    return d ? 0 : playClose(hDialog); /* else a remote play's */
}
