/* Stand-in for ManagedLayer.dll (see server.c): the platform's other servers as the central server
 * keeps them. NRUs (recording servers: their settings, disks and storage schedules), VTDUs (relay
 * servers: settings and the media dialogs through them), decoders (device info, options, decoding
 * and display channels) and the central server's black/white list are read from ManagedLayer.txt
 * or kept from what a set sends; lists and gets answer through the query-result callback, sets,
 * adds and deletes through the control-result callback with the caller's buffer (its handler
 * reads and frees it). */
#include <stdlib.h>
#include <string.h>
#include "ManagedLayer.h"

#define MAX_SERVERS 8
#define MAX_SCHEDULES 32
#define MAX_DEC_CHANNELS 16
#define MAX_BW 1024
#define SUB_NRU_LIST 0x1400
#define SUB_NRU_SCHEDULE_LIST 0x1401
#define SUB_NRU_SCHEDULE_GET 0x1402
#define SUB_NRU_INFO 0x11000
#define SUB_NRU_DELETE 0x22400
#define SUB_NRU_SCHEDULE_SET 0x22401
#define SUB_NRU_SCHEDULE_DEL 0x22402
#define SUB_VTDU_LIST 0x1300
#define SUB_VTDU_INFO 0x10F00
#define SUB_CMS_DIALOGINFO 0x2101
#define SUB_BWLIST_INFO_GET 0x2200
#define SUB_BWLIST_GET 0x2201
#define SUB_BWLIST_INFO_SET 0x23100
#define SUB_BWLIST_ADD 0x23101
#define SUB_BWLIST_DEL 0x23102
#define SUB_DEC_LIST 0x1500
#define SUB_DEC_DEVICEINFO 0x11100
#define SUB_DEC_OPTIONS 0x11101
#define SUB_DEC_DECODER 0x11102
#define SUB_DEC_DISPLAY 0x11103

typedef struct { NruInfo info; Schedule *schedules[MAX_SCHEDULES]; int scheduleCount; } Nru; /* info.pStorageMedia, schedules: own blocks */
typedef struct { DecDeviceInfo info; int online; uint8_t options[36]; DecoderParam *decoders[MAX_DEC_CHANNELS]; DisplayParam displays[MAX_DEC_CHANNELS]; } Decoder;

static Nru nrus[MAX_SERVERS]; static int nruCount;
static VtduInfo vtdus[MAX_SERVERS]; static int vtduCount;
static Decoder decoders[MAX_SERVERS]; static int decoderCount;
static BWItem bwList[MAX_BW]; static int bwCount, bwEnable; static int64_t nextBWID = 1;

static int findNru(const char *raw) { int best = -1, score = 0; for (int i = 0; i < nruCount; i++) { int s = idMatch(raw, nrus[i].info.szID); if (s > score) { score = s; best = i; } } return best; }
static int findVtdu(const char *raw) { int best = -1, score = 0; for (int i = 0; i < vtduCount; i++) { int s = idMatch(raw, vtdus[i].szID); if (s > score) { score = s; best = i; } } return best; }
static int findDecoder(const char *raw) { int best = -1, score = 0; for (int i = 0; i < decoderCount; i++) { int s = idMatch(raw, decoders[i].info.szDeviceID); if (s > score) { score = s; best = i; } } return best; }
int onlineNru(char *id) { for (int i = 0; i < nruCount; i++) if (nrus[i].info.iOnlineStatus) { copy(id, nrus[i].info.szID, 32); return 1; } return 0; }

/* nru id name online disk total-MB free-MB | vtdu id name online up-KB/s down-KB/s | decoder id name online
 * decoding-channels display-channels. A VTDU logs on to this server; a decoder is one speaking simplified
 * Chinese and English, with VGA and HDMI outputs of 1920x1080 or 1280x720 in windows of 1, 4 or 9. */
int loadServer(char **t, int n)
{
    if (!strcmp(t[0], "nru") && n >= 7 && nruCount < MAX_SERVERS) {
        NruInfo *r = &nrus[nruCount++].info;
        copy(r->szID, t[1], 32); copy(r->szName, t[2], 64); r->iOnlineStatus = atoi(t[3]);
        copy(r->szManufacturer, "stand-in", 64); copy(r->szSoftwareVersion, "1.0", 64); copy(r->szHardwareVersion, "1.0", 64);
        /* until a set: MKV files of 30 minutes kept 30 days, 1 GB kept free, 4 transfers at a time */
        r->iFileFormat = 1; r->iRecordFileLength = 1800; r->iReserveRecordDays = r->iReservePicDays = r->iReserveGPSDays = 30;
        r->iMinSpaceLimit = 1024; r->iMaxTransferCount = r->iMaxDownloadCount = 4;
        r->iStorageMediaCount = 1; r->pStorageMedia = calloc(1, sizeof(NruDisk));
        copy(r->pStorageMedia->szName, t[4], 64); r->pStorageMedia->iTotalSpace = atoi(t[5]); r->pStorageMedia->iFreeSpace = atoi(t[6]); r->pStorageMedia->bInUse = 1;
    } else if (!strcmp(t[0], "vtdu") && n >= 6 && vtduCount < MAX_SERVERS) {
        VtduInfo *r = &vtdus[vtduCount++];
        copy(r->szID, t[1], 32); copy(r->szName, t[2], 64); r->iOnlineStatus = atoi(t[3]); copy(r->szSoftwareVersion, "1.0", 64);
        r->iTotalUPBandwidth = atoi(t[4]); r->iTotalDWBandwidth = atoi(t[5]);
        r->stRegisterServer.iPort = 0xE525; r->stRegisterServer.s_ip = 0x0100007F; /* 127.0.0.1:9701, network byte order */
    } else if (!strcmp(t[0], "decoder") && n >= 6 && decoderCount < MAX_SERVERS) {
        Decoder *d = &decoders[decoderCount++];
        copy(d->info.szDeviceID, t[1], 32); copy(d->info.szName, t[2], 64); d->online = atoi(t[3]); d->info.iPUType = 2;
        copy(d->info.szManufacturer, "stand-in", 64); copy(d->info.szProductName, "decoder", 64);
        copy(d->info.szSoftwareVersion, "1.0", 64); copy(d->info.szHardwareVersion, "1.0", 64);
        d->info.iDecChanCount = atoi(t[4]); d->info.iDispChanCount = atoi(t[5]);
        d->info.iLanguage[0] = 2; d->info.iLanguage[1] = 1;
        for (int k = 0; k < 2; k++) { d->info.stResolutions[k][0][0] = 1920; d->info.stResolutions[k][0][1] = 1080; d->info.stResolutions[k][1][0] = 1280; d->info.stResolutions[k][1][1] = 720; }
        for (int i = 0; i < MAX_DEC_CHANNELS; i++) {
            DecoderParam p = { i, 0, 0, MAX_DEC_CHANNELS, 0, NULL, 0 };
            d->decoders[i] = flatCopy(&p, sizeof p, offsetof(DecoderParam, pDataChanInfo), 0, sizeof(DataChanInfo));
            DisplayParam *v = &d->displays[i];
            v->iDispChanIndex = i; v->iDispFormatSup = 0x4 | 0x8; v->stResolution[0] = 1920; v->stResolution[1] = 1080;
            v->iWindowModeSup[0] = 1; v->iWindowModeSup[1] = 4; v->iWindowModeSup[2] = 9; v->iWindowMode = 1;
            for (int k = 0; k < 32; k++) v->iDecChanIndex[k] = -1;
        }
    } else return 0;
    return 1;
}

/* the list of servers of one kind: their ids, names and states */
static int serverList(void *session, int sub, int kind, void *userData)
{
    ServerItem list[MAX_SERVERS]; int n = 0;
    pthread_mutex_lock(&lock);
    int count = kind == 0 ? nruCount : kind == 1 ? vtduCount : decoderCount;
    for (; n < count; n++) {
        const char *id = kind == 0 ? nrus[n].info.szID : kind == 1 ? vtdus[n].szID : decoders[n].info.szDeviceID;
        const char *name = kind == 0 ? nrus[n].info.szName : kind == 1 ? vtdus[n].szName : decoders[n].info.szName;
        memset(&list[n], 0, sizeof list[n]); copy(list[n].szID, id, 32); copy(list[n].szName, name, 64);
        list[n].iOnlineStatus = kind == 0 ? nrus[n].info.iOnlineStatus : kind == 1 ? vtdus[n].iOnlineStatus : decoders[n].online;
    }
    pthread_mutex_unlock(&lock);
    answer(JOB_QUERY, session, sub, serverId, 0, userData, 0, list, n, sizeof(ServerItem));
    return 0;
}

/* ---- NRU ---- */
EXPORT int ManagedLayer_NruGetList(void *sdk, void *session, int flag) { return serverList(session, SUB_NRU_LIST, 0, NULL); }

EXPORT int ManagedLayer_NruGetInfo(void *sdk, void *session, const char *id)
{
    pthread_mutex_lock(&lock);
    int i = findNru(id);
    void *block = i < 0 ? NULL : flatCopy(&nrus[i].info, sizeof(NruInfo), offsetof(NruInfo, pStorageMedia), nrus[i].info.iStorageMediaCount, sizeof(NruDisk));
    pthread_mutex_unlock(&lock);
    answerBlock(JOB_QUERY, session, SUB_NRU_INFO, i < 0 ? "" : nrus[i].info.szID, 0, NULL, i < 0 ? RESULT_E_NOTFOUND : 0, block, 1);
    return 0;
}

/* The settings sent are kept (the id and the state are the server's); the disks keep their use. */
EXPORT int ManagedLayer_NruSetInfo(void *sdk, void *session, NruInfo *sent)
{
    if (!sent || !sessionValid(session)) return RESULT_E_NOTFOUND;
    char id[32] = "";
    pthread_mutex_lock(&lock);
    int i = findNru(sent->szID);
    if (i >= 0) {
        NruInfo *r = &nrus[i].info; NruDisk *disks = r->pStorageMedia; int count = r->iStorageMediaCount, online = r->iOnlineStatus;
        copy(id, r->szID, 32);
        *r = *sent; copy(r->szID, id, 32); r->iOnlineStatus = online; r->pStorageMedia = disks; r->iStorageMediaCount = count;
        for (int k = 0; k < count && k < sent->iStorageMediaCount && sent->pStorageMedia; k++) disks[k].bInUse = sent->pStorageMedia[k].bInUse;
    }
    pthread_mutex_unlock(&lock);
    answer(JOB_CONTROL, session, SUB_NRU_INFO, id, 0, sent, i < 0 ? RESULT_E_NOTFOUND : 0, NULL, 0, 0);
    return 0;
}

/* An NRU on line is not deleted. */
EXPORT int ManagedLayer_NruDelete(void *sdk, void *session, const char *raw)
{
    char id[32] = ""; int ret = RESULT_E_NOTFOUND;
    pthread_mutex_lock(&lock);
    int i = findNru(raw);
    if (i >= 0) {
        copy(id, nrus[i].info.szID, 32);
        ret = nrus[i].info.iOnlineStatus ? RESULT_E_NOTALLOWED : 0;
        if (!ret) {
            free(nrus[i].info.pStorageMedia);
            for (int k = 0; k < nrus[i].scheduleCount; k++) free(nrus[i].schedules[k]);
            nrus[i] = nrus[--nruCount];
        }
    }
    pthread_mutex_unlock(&lock);
    answer(JOB_CONTROL, session, SUB_NRU_DELETE, id, 0, NULL, ret, NULL, 0, 0);
    if (!ret) serverEvent(NULL, 8193, id, 0, id); /* the sessions hear it is gone */
    return 0;
}

/* A schedule with its devices and their channels, as one block. */
static Schedule *scheduleBlock(const Schedule *s)
{
    int pus = s->pStoragePU && s->iPUCount > 0 ? s->iPUCount : 0; size_t size = sizeof *s + pus * sizeof(StoragePU);
    const StoragePU *from = s->pStoragePU;
    for (int i = 0; i < pus; i++) if (from[i].pChannel && from[i].iChannelCount > 0) size += from[i].iChannelCount * sizeof(StorageChannel);
    Schedule *b = calloc(1, size);
    *b = *s; b->iPUCount = pus; b->pStoragePU = pus ? b + 1 : NULL;
    StoragePU *to = b->pStoragePU; unsigned char *channels = (unsigned char *)(to + pus);
    for (int i = 0; i < pus; i++) {
        to[i] = from[i];
        int n = from[i].pChannel && from[i].iChannelCount > 0 ? from[i].iChannelCount : 0;
        to[i].iChannelCount = n; to[i].pChannel = n ? channels : NULL;
        memcpy(channels, from[i].pChannel, n * sizeof(StorageChannel)); channels += n * sizeof(StorageChannel);
    }
    return b;
}

static int findSchedule(Nru *nru, const char *raw)
{
    int best = -1; size_t len = 0;
    for (int i = 0; i < nru->scheduleCount; i++) {
        size_t l = strlen(nru->schedules[i]->szName);
        if (l >= len && !strncmp(raw, nru->schedules[i]->szName, l)) { best = i; len = l; }
    }
    return best;
}

EXPORT int ManagedLayer_NruGetScheduleList(void *sdk, void *session, const char *raw)
{
    char names[MAX_SCHEDULES][64]; char id[32] = ""; int n = 0;
    pthread_mutex_lock(&lock);
    int i = findNru(raw);
    if (i >= 0) { copy(id, nrus[i].info.szID, 32); for (; n < nrus[i].scheduleCount; n++) copy(names[n], nrus[i].schedules[n]->szName, 64); }
    pthread_mutex_unlock(&lock);
    answer(JOB_QUERY, session, SUB_NRU_SCHEDULE_LIST, id, 0, NULL, i < 0 ? RESULT_E_NOTFOUND : 0, names, n, 64);
    return 0;
}

/* The name comes as bytes with no terminator too: the longest name of the NRU they start with. */
EXPORT int ManagedLayer_NruGetSchedule(void *sdk, void *session, const char *raw, const char *name)
{
    char id[32] = ""; void *block = NULL;
    pthread_mutex_lock(&lock);
    int i = findNru(raw), k = i < 0 || !name ? -1 : findSchedule(&nrus[i], name);
    if (i >= 0) copy(id, nrus[i].info.szID, 32);
    if (k >= 0) block = scheduleBlock(nrus[i].schedules[k]);
    pthread_mutex_unlock(&lock);
    answerBlock(JOB_QUERY, session, SUB_NRU_SCHEDULE_GET, id, 0, NULL, block ? 0 : RESULT_E_NOTFOUND, block, 1);
    return 0;
}

/* A schedule of the same name is replaced. */
EXPORT int ManagedLayer_NruAddSchedule(void *sdk, void *session, const char *raw, Schedule *sent)
{
    if (!sent || !sessionValid(session)) return RESULT_E_NOTFOUND;
    char id[32] = ""; int ret = RESULT_E_NOTFOUND;
    pthread_mutex_lock(&lock);
    int i = findNru(raw);
    if (i >= 0 && sent->szName[0]) {
        Nru *nru = &nrus[i]; int k = -1;
        for (int j = 0; j < nru->scheduleCount; j++) if (!strncmp(nru->schedules[j]->szName, sent->szName, 64)) k = j;
        if (k < 0 && nru->scheduleCount < MAX_SCHEDULES) k = nru->scheduleCount++; else if (k >= 0) free(nru->schedules[k]);
        if (k >= 0) { nru->schedules[k] = scheduleBlock(sent); ret = 0; } else ret = RESULT_E_NOTALLOWED;
    }
    if (i >= 0) copy(id, nrus[i].info.szID, 32);
    pthread_mutex_unlock(&lock);
    answer(JOB_CONTROL, session, SUB_NRU_SCHEDULE_SET, id, 0, sent, ret, NULL, 0, 0);
    return 0;
}

EXPORT int ManagedLayer_NruDelSchedule(void *sdk, void *session, const char *raw, char *item)
{
    if (!item || !sessionValid(session)) return RESULT_E_NOTFOUND;
    char id[32] = ""; int ret = RESULT_E_NOTFOUND;
    pthread_mutex_lock(&lock);
    int i = findNru(raw);
    if (i >= 0) {
        Nru *nru = &nrus[i]; copy(id, nru->info.szID, 32);
        for (int k = 0; k < nru->scheduleCount; k++) if (!strncmp(nru->schedules[k]->szName, item, 64)) {
            free(nru->schedules[k]); nru->schedules[k] = nru->schedules[--nru->scheduleCount]; ret = 0; break;
        }
    }
    pthread_mutex_unlock(&lock);
    answer(JOB_CONTROL, session, SUB_NRU_SCHEDULE_DEL, id, 0, item, ret, NULL, 0, 0);
    return 0;
}

/* ---- VTDU: every media dialog goes through the first one ---- */
EXPORT int ManagedLayer_VtduGetList(void *sdk, void *session) { return serverList(session, SUB_VTDU_LIST, 1, NULL); }

EXPORT int ManagedLayer_VtduGetInfo(void *sdk, void *session, const char *raw)
{
    CmsDialogInfo dialogs[64]; VtduInfo info;
    pthread_mutex_lock(&lock);
    int i = findVtdu(raw);
    if (i >= 0) { info = vtdus[i]; info.iDialogCount = i == 0 ? dialogInfos("", -1, info.szID, dialogs, 64) : 0; }
    pthread_mutex_unlock(&lock);
    answer(JOB_QUERY, session, SUB_VTDU_INFO, i < 0 ? "" : info.szID, 0, NULL, i < 0 ? RESULT_E_NOTFOUND : 0, &info, i < 0 ? 0 : 1, sizeof info);
    return 0;
}

/* The settings sent are kept; the id, state and dialog count are the server's. */
EXPORT int ManagedLayer_VtduSetInfo(void *sdk, void *session, VtduInfo *sent)
{
    if (!sent || !sessionValid(session)) return RESULT_E_NOTFOUND;
    char id[32] = "";
    pthread_mutex_lock(&lock);
    int i = findVtdu(sent->szID);
    if (i >= 0) { VtduInfo *r = &vtdus[i]; copy(id, r->szID, 32); int online = r->iOnlineStatus; *r = *sent; copy(r->szID, id, 32); r->iOnlineStatus = online; }
    pthread_mutex_unlock(&lock);
    answer(JOB_CONTROL, session, SUB_VTDU_INFO, id, 0, sent, i < 0 ? RESULT_E_NOTFOUND : 0, NULL, 0, 0);
    return 0;
}

/* The media dialogs of a device channel, or those through a VTDU (filter: the device and channel). */
EXPORT int ManagedLayer_getLoginCMSChannelInfo(void *sdk, void *session, const char *raw, int channel, const CmsDialogInfo *filter)
{
    CmsDialogInfo list[64]; char id[32] = ""; int n = 0, ret = 0;
    pthread_mutex_lock(&lock);
    int v = findVtdu(raw);
    if (deviceId(raw, id)) n = dialogInfos(id, channel, vtduCount ? vtdus[0].szID : "", list, 64);
    else if (v >= 0) {
        char pu[32] = "";
        copy(id, vtdus[v].szID, 32);
        if (filter && filter->stTarget.szID[0] && !deviceId(filter->stTarget.szID, pu)) copy(pu, "?", 32);
        if (v == 0) n = dialogInfos(pu, filter ? filter->iChannelIndex : -1, id, list, 64);
    }
    else ret = RESULT_E_NOTFOUND;
    pthread_mutex_unlock(&lock);
    answer(JOB_QUERY, session, SUB_CMS_DIALOGINFO, id, channel, NULL, ret, list, n, sizeof(CmsDialogInfo));
    return 0;
}

/* ---- decoders ---- */
EXPORT int ManagedLayer_DecoderDeviceGetList(void *sdk, void *session, int userData) { return serverList(session, SUB_DEC_LIST, 2, (void *)(intptr_t)userData); }

/* One decoder's device info, options, or a decoding or display channel's settings. */
static int decoderGet(void *session, const char *raw, int sub, int index)
{
    void *block = NULL; char id[32] = "";
    pthread_mutex_lock(&lock);
    int i = findDecoder(raw);
    if (i >= 0 && index >= 0 && index < MAX_DEC_CHANNELS) {
        Decoder *d = &decoders[i]; copy(id, d->info.szDeviceID, 32);
        if (sub == SUB_DEC_DEVICEINFO) { block = malloc(sizeof d->info); memcpy(block, &d->info, sizeof d->info); }
        else if (sub == SUB_DEC_OPTIONS) { block = malloc(sizeof d->options); memcpy(block, d->options, sizeof d->options); }
        else if (sub == SUB_DEC_DECODER) block = flatCopy(d->decoders[index], sizeof(DecoderParam), offsetof(DecoderParam, pDataChanInfo), d->decoders[index]->iDataChanCount, sizeof(DataChanInfo));
        else { block = malloc(sizeof(DisplayParam)); memcpy(block, &d->displays[index], sizeof(DisplayParam)); }
    }
    pthread_mutex_unlock(&lock);
    answerBlock(JOB_QUERY, session, sub, id, index, NULL, block ? 0 : RESULT_E_NOTFOUND, block, 1);
    return 0;
}
EXPORT int ManagedLayer_DecoderGetDeviceInfo(void *sdk, void *session, const char *id, int userData) { return decoderGet(session, id, SUB_DEC_DEVICEINFO, 0); }
EXPORT int ManagedLayer_DecoderGetOptions(void *sdk, void *session, const char *id, int userData) { return decoderGet(session, id, SUB_DEC_OPTIONS, 0); }
EXPORT int ManagedLayer_GetDecoderChannelParam(void *sdk, void *session, const char *id, int index, int userData) { return decoderGet(session, id, SUB_DEC_DECODER, index); }
EXPORT int ManagedLayer_GetDisplayChannelParam(void *sdk, void *session, const char *id, int index, int userData) { return decoderGet(session, id, SUB_DEC_DISPLAY, index); }

/* What a set sends is kept (the device's id and channel counts are its own). */
static int decoderSet(void *session, const char *raw, int sub, int index, void *sent)
{
    if (!sent || !sessionValid(session)) return RESULT_E_NOTFOUND;
    char id[32] = "";
    pthread_mutex_lock(&lock);
    int i = findDecoder(raw);
    if (i >= 0 && index >= 0 && index < MAX_DEC_CHANNELS) {
        Decoder *d = &decoders[i]; copy(id, d->info.szDeviceID, 32);
        if (sub == SUB_DEC_DEVICEINFO) {
            DecDeviceInfo v = *(DecDeviceInfo *)sent; copy(v.szDeviceID, id, 32);
            v.iDecChanCount = d->info.iDecChanCount; v.iDispChanCount = d->info.iDispChanCount; d->info = v;
        } else if (sub == SUB_DEC_OPTIONS) memcpy(d->options, sent, sizeof d->options);
        else if (sub == SUB_DEC_DECODER) {
            DecoderParam *p = sent; free(d->decoders[index]);
            d->decoders[index] = flatCopy(p, sizeof *p, offsetof(DecoderParam, pDataChanInfo), p->iDataChanCount, sizeof(DataChanInfo));
            d->decoders[index]->iDecChanIndex = index;
        } else { memcpy(&d->displays[index], sent, sizeof(DisplayParam)); d->displays[index].iDispChanIndex = index; }
    } else i = -1;
    pthread_mutex_unlock(&lock);
    answer(JOB_CONTROL, session, sub, id, index, sent, i < 0 ? RESULT_E_NOTFOUND : 0, NULL, 0, 0);
    return 0;
}
EXPORT int ManagedLayer_DecoderSetDeviceInfo(void *sdk, void *session, DecDeviceInfo *info) { return decoderSet(session, info ? info->szDeviceID : NULL, SUB_DEC_DEVICEINFO, 0, info); }
EXPORT int ManagedLayer_DecoderSetOptions(void *sdk, void *session, const char *id, void *options) { return decoderSet(session, id, SUB_DEC_OPTIONS, 0, options); }
EXPORT int ManagedLayer_SetDecoderChannelParam(void *sdk, void *session, const char *id, int index, void *param) { return decoderSet(session, id, SUB_DEC_DECODER, index, param); }
EXPORT int ManagedLayer_SetDisplayChannelParam(void *sdk, void *session, const char *id, int index, void *param) { return decoderSet(session, id, SUB_DEC_DISPLAY, index, param); }

/* ---- the central server's black/white list ---- */
static int isServer(const char *raw) { return idMatch(raw, serverId) > 0; }

EXPORT int ManagedLayer_getBWListConfigInfo(void *sdk, void *session, const char *cms)
{
    int enable = bwEnable;
    answer(JOB_QUERY, session, SUB_BWLIST_INFO_GET, serverId, 0, NULL, isServer(cms) ? 0 : RESULT_E_NOTFOUND, &enable, isServer(cms), sizeof enable);
    return 0;
}

EXPORT int ManagedLayer_setBWListConfigInfo(void *sdk, void *session, const char *cms, int *info)
{
    if (!info || !sessionValid(session)) return RESULT_E_NOTFOUND;
    if (isServer(cms)) bwEnable = *info;
    answer(JOB_CONTROL, session, SUB_BWLIST_INFO_SET, serverId, 0, info, isServer(cms) ? 0 : RESULT_E_NOTFOUND, NULL, 0, 0);
    return 0;
}

/* A page of the entries of one kind (filter type 0 all, 1 black, 2 white). */
EXPORT int ManagedLayer_getBWList(void *sdk, void *session, const char *cms, const BWFilter *filter)
{
    if (!filter || !sessionValid(session)) return RESULT_E_NOTFOUND;
    BWList *b = calloc(1, sizeof *b + MAX_BW * sizeof(BWItem));
    b->filter = *filter; b->pList = (BWItem *)(b + 1);
    pthread_mutex_lock(&lock);
    for (int i = 0; i < bwCount; i++) {
        if (filter->iBWType && bwList[i].bBlack != (filter->iBWType == 1)) continue;
        if (b->iTotalCount++ >= filter->iPosition && (filter->iCount <= 0 || b->iCount < filter->iCount)) b->pList[b->iCount++] = bwList[i];
    }
    pthread_mutex_unlock(&lock);
    answerBlock(JOB_QUERY, session, SUB_BWLIST_GET, serverId, 0, NULL, isServer(cms) ? 0 : RESULT_E_NOTFOUND, b, 1);
    return 0;
}

/* Each entry gets its id, written into the caller's entries (0: not added, already listed or no
 * room); the answer carries the list with them back. */
EXPORT int ManagedLayer_addBWList(void *sdk, void *session, const char *cms, BWList *sent)
{
    if (!sent || !sessionValid(session)) return RESULT_E_NOTFOUND;
    pthread_mutex_lock(&lock);
    for (int i = 0; i < sent->iCount && sent->pList && isServer(cms); i++) {
        BWItem *item = &sent->pList[i]; item->iBWID = 0;
        int k = 0;
        while (k < bwCount && !(bwList[k].bBlack == item->bBlack && !strncmp(bwList[k].szObjID, item->szObjID, 32))) k++;
        if (k == bwCount && bwCount < MAX_BW) { item->iBWID = nextBWID++; bwList[bwCount++] = *item; }
    }
    pthread_mutex_unlock(&lock);
    BWList *reply = malloc(sizeof *reply); *reply = *sent;
    answerBlock(JOB_CONTROL, session, SUB_BWLIST_ADD, serverId, 0, sent, isServer(cms) ? 0 : RESULT_E_NOTFOUND, reply, 1);
    return 0;
}

EXPORT int ManagedLayer_deleteBWList(void *sdk, void *session, const char *cms, BWList *sent)
{
    if (!sent || !sessionValid(session)) return RESULT_E_NOTFOUND;
    pthread_mutex_lock(&lock);
    for (int i = 0; i < sent->iCount && sent->pList && isServer(cms); i++)
        for (int k = 0; k < bwCount; k++) if (bwList[k].iBWID == sent->pList[i].iBWID) { memmove(&bwList[k], &bwList[k + 1], (--bwCount - k) * sizeof(BWItem)); break; }
    pthread_mutex_unlock(&lock);
    answer(JOB_CONTROL, session, SUB_BWLIST_DEL, serverId, 0, sent, isServer(cms) ? 0 : RESULT_E_NOTFOUND, NULL, 0, 0);
    return 0;
}

/* An NRU by its id ("NRU_": the first on line) into id[32]: 1 on line, 0 off line, -1 none (ftp.c). */
int nruFind(const char *raw, char *id)
{
    int i = raw && !strcmp(raw, "NRU_") ? -1 : findNru(raw);
    for (int k = 0; raw && !strcmp(raw, "NRU_") && k < nruCount && i < 0; k++) if (nrus[k].info.iOnlineStatus) i = k;
    if (i < 0) return -1;
    copy(id, nrus[i].info.szID, 32);
    return nrus[i].info.iOnlineStatus != 0;
}
