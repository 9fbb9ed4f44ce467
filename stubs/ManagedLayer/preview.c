/* Stand-in for ManagedLayer.dll (see server.c): what the monitor's preview page asks of a device
 * beyond its settings. PTZ control: a device on line answers each command (the control result
 * carries the command back); presets and cruises live in the PTZ's attributes (the setting a PTZ
 * attribute get returns: data-file lines 'preset' and 'cruise', and what a set or a command
 * changes), going to a preset needs the preset, a cruise started is the active one until it is
 * stopped. A remote snapshot taken on a device channel is kept as a picture file of the device (or,
 * asked of the platform, of the first NRU on line) that the file search finds. A manual recording
 * started on the device or on the NRU runs until it is stopped (at most its length, in minutes)
 * and is then kept as a recording of the channel from start to stop. Nothing is captured. Two
 * general calls meeting are weighed by their users' levels (GetUserCmpResult). */
#define _GNU_SOURCE
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include "ManagedLayer.h"

#define SUB_PTZATTR 0x10007
#define SUB_PTZCONTROL 0x20004
#define SUB_MANUALRECORD 0x20006
#define SUB_SNAPSHOT 0x20007
#define SUB_NRU_MANUALRECORD 0x22403
#define MAX_PRESETS 256
#define MAX_CRUISES 32
#define MAX_RUNNING 16
#define KB_PER_SECOND 125 /* a nominal 1 Mbit/s stream */
#define PICTURE_KB 100
#define RECORD_MANUAL 1 /* GARNEMEX_STORAGE_RECORDTYPE_MANUAL */
enum { PRESET_GO = 14, PRESET_SET, PRESET_SETNAME, PRESET_DEL, CRUISE_GO, CRUISE_STOP, CRUISE_SET, CRUISE_DEL };

#pragma pack(push, 1)
typedef struct { int iIndex; char szPreset[32]; } Preset;
typedef struct { int16_t iPreset, iSpeed; int iDuration; } CruisePoint;
typedef struct { int iIndex; char szName[32]; CruisePoint stPoints[32]; } Cruise;
typedef struct {
    int iAddress, iPTZProtocolAll[32], iPTZProtocolIndex, stRS232[5];
    Preset szPreset[MAX_PRESETS]; Cruise stCruise[MAX_CRUISES]; int iActiveCruiseID;
} PtzAttr;
typedef struct { int iPTZCommand, bStop, iParam1; void *iParam2; int iParam3; } PtzControl;
typedef struct { char szFTPID[32]; int bStart; } Snapshot;
typedef struct { int bStart, iFileType, iLength; char FileName[256]; } PuManualRecord;
typedef struct { char szFTPID[32]; int iChannelIndex, iMediaDir, bStart, iLength; } NruManualRecord;
#pragma pack(pop)
_Static_assert(sizeof(PtzAttr) == 18720, "GARNEMEX_PUCFG_PTZAttr");

typedef struct { char pu[32], storage[32]; int channel, fileType, minutes; time_t begin; } Running;
static Running running[MAX_RUNNING]; static int runningCount;

void ptzBlank(void *data)
{
    PtzAttr *a = data;
    for (int i = 0; i < MAX_PRESETS; i++) a->szPreset[i].iIndex = -1;
    for (int i = 0; i < MAX_CRUISES; i++) {
        a->stCruise[i].iIndex = -1;
        for (int k = 0; k < 32; k++) a->stCruise[i].stPoints[k].iPreset = -1;
    }
    a->iActiveCruiseID = -1;
}

/* the lists read to their first free entry: the entry of an index, else the first free one */
static Preset *presetOf(PtzAttr *a, int index, int free)
{
    for (int i = 0; i < MAX_PRESETS && a->szPreset[i].iIndex != -1; i++) if (a->szPreset[i].iIndex == index) return &a->szPreset[i];
    for (int i = 0; free && i < MAX_PRESETS; i++) if (a->szPreset[i].iIndex == -1) return &a->szPreset[i];
    return NULL;
}

static Cruise *cruiseOf(PtzAttr *a, int index, int free)
{
    for (int i = 0; i < MAX_CRUISES && a->stCruise[i].iIndex != -1; i++) if (a->stCruise[i].iIndex == index) return &a->stCruise[i];
    for (int i = 0; free && i < MAX_CRUISES; i++) if (a->stCruise[i].iIndex == -1) return &a->stCruise[i];
    return NULL;
}

/* preset	device-id	PTZ-index	index	name
 * cruise	device-id	PTZ-index	index	name	preset-index...	(10 s at each, speed 5) */
int loadPreview(char **t, int n)
{
    int preset = !strcmp(t[0], "preset");
    if ((!preset && strcmp(t[0], "cruise")) || n < 5) return 0;
    char id[32];
    PtzAttr *a = deviceId(t[1], id) ? configData(id, SUB_PTZATTR, atoi(t[2]), sizeof(PtzAttr)) : NULL;
    if (a && preset) {
        Preset *p = presetOf(a, atoi(t[3]), 1);
        if (p) { p->iIndex = atoi(t[3]); copy(p->szPreset, t[4], 32); }
    } else if (a) {
        Cruise *c = cruiseOf(a, atoi(t[3]), 1);
        if (!c) return 1;
        c->iIndex = atoi(t[3]); copy(c->szName, t[4], 32);
        for (int k = 5; k < n && k - 5 < 32; k++) c->stPoints[k - 5] = (CruisePoint){ (int16_t)atoi(t[k]), 5, 10 };
    }
    return 1;
}

/* The command changes the PTZ's attributes as a device does; its result. */
static int ptzCommand(PtzAttr *a, const PtzControl *c)
{
    Preset *p; Cruise *r;
    switch (c->iPTZCommand) {
    case PRESET_GO: return presetOf(a, c->iParam1, 0) ? 0 : RESULT_E_NOTFOUND;
    case PRESET_SET: case PRESET_SETNAME:
        if (!(p = presetOf(a, c->iParam1, c->iPTZCommand == PRESET_SET)) || !c->iParam2) return RESULT_E_NOTFOUND;
        p->iIndex = c->iParam1; copy(p->szPreset, c->iParam2, 32);
        return 0;
    case PRESET_DEL:
        if (!(p = presetOf(a, c->iParam1, 0))) return RESULT_E_NOTFOUND;
        memmove(p, p + 1, (char *)&a->szPreset[MAX_PRESETS - 1] - (char *)p); a->szPreset[MAX_PRESETS - 1].iIndex = -1;
        return 0;
    case CRUISE_GO:
        if (!cruiseOf(a, c->iParam1, 0)) return RESULT_E_NOTFOUND;
        a->iActiveCruiseID = c->iParam1;
        return 0;
    case CRUISE_STOP: a->iActiveCruiseID = -1; return 0;
    case CRUISE_SET:
        if (!c->iParam2 || !(r = cruiseOf(a, ((const Cruise *)c->iParam2)->iIndex, 1))) return RESULT_E_NOTFOUND;
        *r = *(const Cruise *)c->iParam2;
        return 0;
    case CRUISE_DEL:
        if (!(r = cruiseOf(a, c->iParam1, 0))) return RESULT_E_NOTFOUND;
        if (a->iActiveCruiseID == c->iParam1) a->iActiveCruiseID = -1;
        memmove(r, r + 1, (char *)&a->stCruise[MAX_CRUISES - 1] - (char *)r);
        a->stCruise[MAX_CRUISES - 1].iIndex = -1;
        for (int k = 0; k < 32; k++) a->stCruise[MAX_CRUISES - 1].stPoints[k].iPreset = -1;
        return 0;
    default: return 0; /* moves, lens, AUX outputs: the device moves, switches; nothing is kept */
    }
}

/* A device on line with the channel (channel < 0: the device); its id into id[32]. Lock held. */
static int deviceOnline(const char *raw, int channel, char *id)
{
    int online = 0;
    if (!deviceId(raw, id) || !findDeviceChannel(id, channel, &online)) return RESULT_E_NOTFOUND;
    return online ? 0 : RESULT_E_PU_NOT_ONLINE;
}

EXPORT int ManagedLayer_CuSetPuPtzControl(void *sdk, void *session, const char *puId, int ptzIndex, PtzControl *ctrl)
{
    char id[32] = "";
    if (!ctrl || !sessionValid(session)) return RESULT_E_NOTFOUND;
    pthread_mutex_lock(&lock);
    int ret = deviceOnline(puId, -1, id);
    if (!ret) ret = ptzIndex < 0 ? RESULT_E_NOTFOUND : ptzCommand(configData(id, SUB_PTZATTR, ptzIndex, sizeof(PtzAttr)), ctrl);
    pthread_mutex_unlock(&lock);
    /* the result carries the command back: its handler reads and frees it */
    answerBlock(JOB_CONTROL, session, SUB_PTZCONTROL, id, ptzIndex, ctrl, ret, NULL, 0);
    return 0;
}

/* "NRU_" (or any NRU id): the platform's storage, the first NRU on line; else the device's own */
static int storageOf(const char *asked, const char *pu, char *storage)
{
    if (asked && !strncmp(asked, "NRU_", 4)) return onlineNru(storage);
    copy(storage, pu, 32);
    return 1;
}

EXPORT int ManagedLayer_PuRemoteSnapshot(void *sdk, void *session, const char *puId, int channel, Snapshot *param, void *reserved)
{
    char id[32] = "", storage[32];
    if (!param || !sessionValid(session)) return RESULT_E_NOTFOUND;
    pthread_mutex_lock(&lock);
    int ret = deviceOnline(puId, channel, id);
    if (!ret && param->bStart) ret = storageOf(param->szFTPID, id, storage) && addRecord(id, channel, storage, time(NULL), 0, PICTURE_KB, 2, RECORD_MANUAL) ? 0 : RESULT_E_FAILED;
    pthread_mutex_unlock(&lock);
    answerBlock(JOB_CONTROL, session, SUB_SNAPSHOT, id, channel, param, ret, NULL, 0);
    return 0;
}

/* Starts a recording, or stops it and keeps it as a file; lock held. */
static int manualRecord(const char *pu, int channel, const char *storage, int start, int fileType, int minutes)
{
    time_t now = time(NULL);
    for (int i = 0; i < runningCount; i++) {
        Running *r = &running[i];
        if (strcmp(r->pu, pu) || r->channel != channel || strcmp(r->storage, storage) || r->fileType != fileType) continue;
        if (start) return 0; /* already recording */
        long seconds = now - r->begin, most = r->minutes > 0 ? r->minutes * 60L : seconds;
        seconds = seconds < 1 ? 1 : seconds > most ? most : seconds;
        int kept = addRecord(pu, channel, storage, r->begin, (int)seconds, (int)(seconds * KB_PER_SECOND), fileType, RECORD_MANUAL);
        running[i] = running[--runningCount];
        return kept ? 0 : RESULT_E_FAILED;
    }
    if (!start) return RESULT_E_NOTFOUND;
    if (runningCount >= MAX_RUNNING) return RESULT_E_FAILED;
    Running *r = &running[runningCount++];
    copy(r->pu, pu, 32); copy(r->storage, storage, 32); r->channel = channel; r->fileType = fileType; r->minutes = minutes; r->begin = now;
    return 0;
}

/* on the device's card: iFileType 9 video with sound, 8 sound only */
EXPORT int ManagedLayer_PuManualRemoteRecord(void *sdk, void *session, const char *puId, int channel, const PuManualRecord *rec)
{
    char id[32] = "";
    if (!rec || !sessionValid(session)) return RESULT_E_NOTFOUND;
    pthread_mutex_lock(&lock);
    int ret = deviceOnline(puId, channel, id);
    if (!ret) ret = manualRecord(id, channel, id, rec->bStart, rec->iFileType & 1 ? 1 : 8, rec->iLength);
    pthread_mutex_unlock(&lock);
    answer(JOB_CONTROL, session, SUB_MANUALRECORD, id, channel, NULL, ret, NULL, 0, 0);
    return 0;
}

/* on the platform: the device in szFTPID, media direction 10 video with sound, 8 sound only */
EXPORT int ManagedLayer_BvManualRemoteRecord(void *sdk, void *session, const NruManualRecord *rec)
{
    char id[32] = "", nru[32] = "";
    if (!rec || !sessionValid(session)) return RESULT_E_NOTFOUND;
    pthread_mutex_lock(&lock);
    int ret = deviceOnline(rec->szFTPID, rec->iChannelIndex, id);
    if (!ret) ret = !onlineNru(nru) ? RESULT_E_NOTFOUND : manualRecord(id, rec->iChannelIndex, nru, rec->bStart, rec->iMediaDir & 2 ? 1 : 8, rec->iLength);
    pthread_mutex_unlock(&lock);
    answer(JOB_CONTROL, session, SUB_NRU_MANUALRECORD, id, rec->iChannelIndex, NULL, ret, NULL, 0, 0);
    return 0;
}

/* A general call's two callers compared (GetUserCmpResult): the level of user a (its account)
 * against the user of login b (its applier), as the query result (GARNEMEX_UCFG_User_CmpResult) the
 * caller's user data goes back with; above 0 a's call stands, below 0 b's, 0 neither. */
typedef struct __attribute__((packed)) { char szUserIdA[32]; int iApplierIDB; } UserComparison;
typedef struct __attribute__((packed)) { uint8_t config, cansee, reserve[2]; int iLevel; uint8_t channel[64]; } UserCmpResult;

EXPORT int ManagedLayer_GetUserCmpResult(void *sdk, void *session, const UserComparison *compared, void *userData)
{
    void *handles[64]; char users[64][32], clients[64][32]; int appliers[64], b = -1;
    if (!compared || !sessionValid(session)) return RESULT_E_NOTFOUND;
    pthread_mutex_lock(&lock);
    int n = sessionsOf(handles, users, clients, appliers, 64), a = userLevel(compared->szUserIdA);
    for (int i = 0; i < n && b < 0; i++) if (appliers[i] == compared->iApplierIDB) b = userLevel(users[i]);
    pthread_mutex_unlock(&lock);
    UserCmpResult result = { 1, 1, { 0 }, a - b, { 0 } };
    answer(JOB_QUERY, session, 0x1006, serverId, 0, userData, a < 0 || b < 0 ? RESULT_E_NOTFOUND : 0, &result, 1, sizeof result);
    return 0;
}
