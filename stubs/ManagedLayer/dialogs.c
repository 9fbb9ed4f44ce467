/* Stand-in for ManagedLayer.dll (see server.c): the media, GPS and serial-port (TSP) dialogs of a
 * device channel, as CuDialog and DialogNode open them. No media flows: an open reports through
 * the dialog's event callback that it opened (event 1, DialogNode's 4; error 0) when the device is
 * there and online and the channel exists, else that it failed; an update of the media direction
 * reports event 2 with the new direction; close forgets the dialog (DialogNode's with event 3). */
#include <stdlib.h>
#include <string.h>
#include <unistd.h>
#include "ManagedLayer.h"

#define MAX_DIALOGS 64

typedef void (*DialogEvent)(void *dialog, int eventCode, int errorCode, int mediaDir);
typedef void (*ChannelDialogEvent)(void *dialog, int eventCode, EventCommon *param);
typedef void (*DialogEventV2)(void *dialog, int eventCode, int errorCode, int mediaDir, void *userData);
typedef struct { int id, mediaDir; DialogEvent onEvent; ChannelDialogEvent onChannelEvent; DialogEventV2 onEventV2;
    char pu[32], client[32]; int channel, applier; } Dialog;
#pragma pack(push, 1)
/* the head of GARNEMEX_DialogParam: the fields read here */
typedef struct { int iSize; void *hSession; int iTargetCount; DialogTarget *pTarget; int iAVStreamDir; } DialogParam;
#pragma pack(pop)
typedef struct { Dialog d; int eventCode, errorCode; } DialogJob;

static Dialog dialogs[MAX_DIALOGS]; static int dialogCount, nextDialog = 1;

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

static int openDialog(void **hDialog, void *session, const char *puId, int channel, int mediaDir, DialogEvent onEvent, ChannelDialogEvent onChannelEvent, DialogEventV2 onEventV2)
{
    int online = 0, error;
    pthread_mutex_lock(&lock);
    if (!sessionValid(session) || dialogCount >= MAX_DIALOGS) { pthread_mutex_unlock(&lock); return RESULT_E_NOTFOUND; }
    void *found = findDeviceChannel(puId, channel, &online);
    error = !found ? RESULT_E_NOTFOUND : !online ? RESULT_E_PU_NOT_ONLINE : 0;
    Dialog *d = &dialogs[dialogCount++];
    d->id = nextDialog++; d->mediaDir = mediaDir; d->onEvent = onEvent; d->onChannelEvent = onChannelEvent; d->onEventV2 = onEventV2;
    *hDialog = (void *)(intptr_t)d->id;
    post(d, onEventV2 ? 4 : 1, error);
    char user[32];
    if (error) *d = dialogs[--dialogCount];
    else if (sessionUser(session, d->client, user, &d->applier)) {
        deviceId(puId, d->pu); d->channel = channel;
        logDialog(d->id, d->client, user, d->applier, d->pu, channel, mediaDir);
    }
    pthread_mutex_unlock(&lock);
    return 0;
}

EXPORT int ManagedLayer_CuOpenDialog(void *sdk, void **hDialog, void *session, const char *puId, int channel, void *hWnd,
    void *rect, int mediaDir, int volume, void *network, DialogEvent onEvent, void *onStorageEvent)
{
    return openDialog(hDialog, session, puId, channel, mediaDir, onEvent, NULL, NULL);
}

EXPORT int ManagedLayer_CuOpenGpsDialog(void *sdk, void **hDialog, void *session, const char *puId, int channel, ChannelDialogEvent onEvent, void *onData)
{
    return openDialog(hDialog, session, puId, channel, 0, NULL, onEvent, NULL);
}

EXPORT int ManagedLayer_CuOpenTspDialog(void *sdk, void **hDialog, void *session, const char *puId, int channel, int readEnable, int writeEnable,
    ChannelDialogEvent onEvent, void *onData)
{
    return openDialog(hDialog, session, puId, channel, 0, NULL, onEvent, NULL);
}

/* DialogNode's dialog: one target, a device channel */
EXPORT int ManagedLayer_OpenDialog(void *sdk, void **hDialog, const DialogParam *param, void *ctrlParam, DialogEventV2 onEvent, void *onStorageEvent)
{
    if (!param || param->iTargetCount < 1 || !param->pTarget) return RESULT_E_NOTFOUND;
    return openDialog(hDialog, param->hSession, param->pTarget->szID, param->pTarget->iIndexMajor, param->iAVStreamDir, NULL, NULL, onEvent);
}

static Dialog *findDialog(void *h)
{
    for (int i = 0; i < dialogCount; i++) if (dialogs[i].id == (int)(intptr_t)h) return &dialogs[i];
    return NULL;
}

EXPORT int ManagedLayer_CloseDialog(void *sdk, void *hDialog)
{
    int ret = RESULT_E_NOTFOUND;
    pthread_mutex_lock(&lock);
    Dialog *d = findDialog(hDialog);
    if (d) { post(d, 3, 0); logDialog(d->id, NULL, NULL, 0, NULL, 0, 0); *d = dialogs[--dialogCount]; ret = 0; }
    pthread_mutex_unlock(&lock);
    return ret;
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
    int ret = RESULT_E_NOTFOUND;
    pthread_mutex_lock(&lock);
    Dialog *d = findDialog(hDialog);
    if (d) { logDialog(d->id, NULL, NULL, 0, NULL, 0, 0); *d = dialogs[--dialogCount]; ret = 0; }
    pthread_mutex_unlock(&lock);
    return ret ? playClose(hDialog) : ret; /* else a remote play's */
}
