/* Stand-in for ManagedLayer.dll (see server.c): the recordings the data file lists ('record' lines:
 * a device channel's file, kept on an NRU or on the device's own card, its start and length). A
 * record search by device, channel and time answers through the query-result callback with the
 * files that overlap the time (a GARNEMEX_Search_Response of file records, named
 * PU_ID_channel_date_time as the player reads the time from the name); a remote play of a file
 * the search can find opens (its dialog event reports the open), of another fails. No media flows.
 * The NRU's recordings of voice calls (ftp.c) are found by the call's id (the filter's description). */
#define _GNU_SOURCE
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include <unistd.h>
#include "ManagedLayer.h"

#define MAX_RECORDS 64
#define SEARCH_FILE 1

#pragma pack(push, 1)
typedef struct {
    int iRecordType, iFileType; uint32_t iFileSize; int iRecordID; int64_t iTimeBegin, iTimeEnd, iTimeRecord;
    char szFilePath[256], szDesc1[64], szDesc2[64], szSourceID[32];
} FileRecord;
#pragma pack(pop)
typedef struct { char pu[32], storage[32]; int channel; FileRecord file; } Record;
static Record records[MAX_RECORDS]; static int recordCount;
static int nextPlay = 0x10000;

/* record	device-id	channel	storage (an NRU id or the device's own)	begin (UTC, YYYY-MM-DD HH:MM:SS)	seconds	KB	[gps: the
 * device's GPS track of that time, rather than its video] */
int loadRecord(char **t, int n)
{
    if (strcmp(t[0], "record") || n < 7 || recordCount >= MAX_RECORDS) return 0;
    struct tm tm = { 0 };
    if (!strptime(t[4], "%Y-%m-%d %H:%M:%S", &tm)) return 1;
    Record *r = &records[recordCount]; memset(r, 0, sizeof *r);
    copy(r->pu, t[1], 32); r->channel = atoi(t[2]); copy(r->storage, t[3], 32);
    FileRecord *f = &r->file;
    f->iRecordID = ++recordCount; f->iFileSize = (uint32_t)atoi(t[6]) * 1024;
    f->iTimeBegin = f->iTimeRecord = timegm(&tm); f->iTimeEnd = f->iTimeBegin + atoi(t[5]);
    f->iFileType = n > 7 && !strcmp(t[7], "gps") ? 4 : 1; /* the search's file type bits: 1 video, 4 GPS */
    snprintf(f->szFilePath, sizeof f->szFilePath, "/record/%s/%s_%02d_%04d%02d%02d_%02d%02d%02d.%s", t[1], t[1], r->channel,
        tm.tm_year + 1900, tm.tm_mon + 1, tm.tm_mday, tm.tm_hour, tm.tm_min, tm.tm_sec, f->iFileType == 4 ? "gps" : "mp4");
    copy(f->szSourceID, r->storage, 32);
    return 1;
}

/* target: "NRU_" searches the recording servers, a device id the device's own card */
EXPORT int ManagedLayer_SearchRecord(void *sdk, void *session, const char *target, const char *deviceRaw, int channel, int64_t from, int64_t to)
{
    char pu[32];
    if (!sessionValid(session) || !deviceId(deviceRaw, pu)) return RESULT_E_NOTFOUND;
    int onNru = target && !strncmp(target, "NRU_", 4), n = 0;
    SearchResponse *resp = calloc(1, sizeof *resp + MAX_RECORDS * sizeof(FileRecord));
    FileRecord *out = (FileRecord *)(resp + 1);
    pthread_mutex_lock(&lock);
    for (int i = 0; i < recordCount; i++) {
        Record *r = &records[i];
        if (strcmp(r->pu, pu) || (channel >= 0 && r->channel != channel) || r->file.iTimeEnd < from || r->file.iTimeBegin > to) continue;
        if (r->file.iFileType != 1) continue; /* a video to play */
        if (onNru ? strncmp(r->storage, "NRU_", 4) : strcmp(r->storage, pu)) continue;
        out[n++] = r->file;
    }
    pthread_mutex_unlock(&lock);
    resp->stSearchInfo.iType = SEARCH_FILE; resp->stSearchInfo.iCount = resp->stSearchInfo.iTotalCount = resp->iCount = n;
    resp->pData = out;
    answerBlock(JOB_QUERY, session, SUB_SEARCH_LIST, pu, channel, NULL, 0, resp, 1);
    return 0;
}

/* the head of GARNEMEX_Search_FileFilter: the fields read here */
typedef struct __attribute__((packed)) {
    int iChannelIndex; uint32_t iFileSizeMin, iFileSizeMax; int iRecordType, iFileType, iReserve[2], iTimeCondition;
    int64_t iTimeBegin, iTimeEnd; char szPUID[32], szFileName[256], szDesc1[64];
} FileFilter;

/* The file search of the record pages: target "NRU_" searches the recording servers, a device id
 * the device's own card; the filter names the device, the channel (-1 all) and the time; the
 * answer, a page of the files found, goes back under the target and the caller's user data. */
EXPORT int ManagedLayer_Search_File(void *sdk, void *session, const char *target, const SearchRequest *request, void *userData)
{
    if (!target || !request || !sessionValid(session)) return RESULT_E_NOTFOUND;
    const FileFilter *f = (const FileFilter *)request->pData;
    char pu[32], to[32];
    int known = deviceId(f->szPUID, pu), onNru = !strncmp(target, "NRU_", 4), total = 0, n = 0, byDesc = f->szDesc1[0] != 0;
    int first = request->stSearchInfo.iPosition, most = request->stSearchInfo.iCount;
    copy(to, target, 32);
    SearchResponse *resp = calloc(1, sizeof *resp + MAX_RECORDS * sizeof(FileRecord));
    FileRecord *out = (FileRecord *)(resp + 1);
    pthread_mutex_lock(&lock);
    for (int i = 0; (known || byDesc) && i < recordCount; i++) {
        Record *r = &records[i];
        if (byDesc ? strncmp(r->file.szDesc1, f->szDesc1, 64) : strcmp(r->pu, pu) || (f->iChannelIndex >= 0 && r->channel != f->iChannelIndex)) continue;
        if (r->file.iTimeEnd < f->iTimeBegin || (f->iTimeEnd > 0 && r->file.iTimeBegin > f->iTimeEnd)) continue;
        if (f->iFileType && !(f->iFileType & r->file.iFileType)) continue;
        if (onNru ? strncmp(r->storage, "NRU_", 4) : strcmp(r->storage, pu)) continue;
        if (total++ >= first && (most <= 0 || n < most)) out[n++] = r->file;
    }
    pthread_mutex_unlock(&lock);
    resp->stSearchInfo.iType = SEARCH_FILE; resp->stSearchInfo.iPosition = first;
    resp->stSearchInfo.iCount = resp->iCount = n; resp->stSearchInfo.iTotalCount = total; resp->pData = out;
    answerBlock(JOB_QUERY, session, SUB_SEARCH_LIST, to, 0, userData, 0, resp, 1);
    return 0;
}

/* the recording of a voice call, kept on an NRU, its description the call's id (ftp.c) */
int addCallRecord(const char *callId, const char *storage, time_t begin, int seconds)
{
    if (recordCount >= MAX_RECORDS) return 0;
    Record *r = &records[recordCount]; memset(r, 0, sizeof *r);
    copy(r->storage, storage, 32); r->channel = -1;
    FileRecord *f = &r->file;
    f->iRecordID = ++recordCount; f->iFileType = 8; f->iFileSize = seconds * 2048; /* 16 kbit/s of sound */
    f->iTimeBegin = f->iTimeRecord = begin; f->iTimeEnd = begin + seconds;
    snprintf(f->szFilePath, sizeof f->szFilePath, "/record/call/%.64s.aac", callId);
    copy(f->szDesc1, callId, 64); copy(f->szSourceID, storage, 32);
    return 1;
}

/* the i-th recording, for the server's files (ftp.c): 0 past the last */
int recordAt(int i, RecordFile *out)
{
    if (i < 0 || i >= recordCount) return 0;
    Record *r = &records[i];
    copy(out->path, r->file.szFilePath, 256); copy(out->pu, r->pu, 32); copy(out->storage, r->storage, 32);
    out->channel = r->channel; out->type = r->file.iFileType; out->size = r->file.iFileSize;
    out->begin = r->file.iTimeBegin; out->end = r->file.iTimeEnd;
    return 1;
}

typedef void (*RecordDialogEvent)(void *dialog, int eventCode, int errorCode, int mediaDir);
typedef struct { RecordDialogEvent onEvent; void *dialog; int error; } PlayJob;

static void *opened(void *arg)
{
    PlayJob *j = arg;
    usleep(20000);
    j->onEvent(j->dialog, 1, j->error, 2); /* open, video */
    free(j);
    return NULL;
}

EXPORT int ManagedLayer_PlayRemoteRecord(void *sdk, void **hDialog, void *session, const char *storage, const char *file, void *hWnd,
    int offset, int fileByteType, int multiFileType, int dataDialogType, RecordDialogEvent onEvent, void *onRender)
{
    int found = 0;
    if (!sessionValid(session) || !file) return RESULT_E_NOTFOUND;
    pthread_mutex_lock(&lock);
    for (int i = 0; i < recordCount && !found; i++) found = idMatch(file, records[i].file.szFilePath) > 0;
    *hDialog = (void *)(intptr_t)nextPlay++;
    pthread_mutex_unlock(&lock);
    if (onEvent) {
        PlayJob *j = malloc(sizeof *j); pthread_t t;
        *j = (PlayJob){ onEvent, *hDialog, found ? 0 : RESULT_E_NOTFOUND };
        if (pthread_create(&t, NULL, opened, j) == 0) pthread_detach(t); else free(j);
    }
    return 0;
}
