/* Stand-in for ManagedLayer.dll (see server.c): the recordings the data file lists ('record' lines:
 * a device channel's file, kept on an NRU or on the device's own card, its start and length), and
 * those preview.c adds (manual recordings, remote snapshots). A record search by device, channel
 * and time answers through the query-result callback with the files that overlap the time and are
 * of the kinds asked for (a GARNEMEX_Search_Response of file records, named PU_ID_channel_date_time
 * as the player reads the time from the name); a remote play of a file the search can find opens
 * (playback.c), of another fails. No media flows. The NRU's recordings of voice calls (ftp.c)
 * are found by the call's id (the filter's description). */
#define _GNU_SOURCE
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include <unistd.h>
#include "ManagedLayer.h"

#define MAX_RECORDS 64
#define SEARCH_FILE 1

typedef struct { char pu[32], storage[32]; int channel; FileRecord file; } Record;
static Record records[MAX_RECORDS]; static int recordCount;
static int nextPlay = 0x10000;

/* A file kept on storage (an NRU id or the device's own), of the GARNEMEX_STORAGE_FILE_TYPE_* kind
 * (1 video, 2 picture, 4 GPS, 8 audio) and GARNEMEX_STORAGE_RECORDTYPE_* reason (0 none, 1 manual); lock held. */
int addRecord(const char *pu, int channel, const char *storage, time_t begin, int seconds, int kb, int fileType, int recordType)
{
    if (recordCount >= MAX_RECORDS) return 0;
    struct tm tm; gmtime_r(&begin, &tm);
    Record *r = &records[recordCount]; memset(r, 0, sizeof *r);
    copy(r->pu, pu, 32); r->channel = channel; copy(r->storage, storage, 32);
    FileRecord *f = &r->file;
    f->iRecordID = ++recordCount; f->iFileSize = (uint32_t)kb * 1024; f->iFileType = fileType; f->iRecordType = recordType;
    f->iTimeBegin = f->iTimeRecord = begin; f->iTimeEnd = f->iTimeBegin + seconds;
    snprintf(f->szFilePath, sizeof f->szFilePath, "/record/%s/%s_%02d_%04d%02d%02d_%02d%02d%02d.%s", pu, pu, r->channel,
        tm.tm_year + 1900, tm.tm_mon + 1, tm.tm_mday, tm.tm_hour, tm.tm_min, tm.tm_sec, fileType == 2 ? "jpg" : fileType == 8 ? "aac" : fileType == 4 ? "gps" : "mp4");
    copy(f->szSourceID, r->storage, 32);
    return 1;
}

/* record	device-id	channel	storage (an NRU id or the device's own)	begin (UTC, YYYY-MM-DD HH:MM:SS)	seconds	KB	[gps: the
 * device's GPS track of that time, rather than its video] */
int loadRecord(char **t, int n)
{
    if (strcmp(t[0], "record") || n < 7) return 0;
    struct tm tm = { 0 };
    if (strptime(t[4], "%Y-%m-%d %H:%M:%S", &tm)) addRecord(t[1], atoi(t[2]), t[3], timegm(&tm), atoi(t[5]), atoi(t[6]), n > 7 && !strcmp(t[7], "gps") ? 4 : 1, 0);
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
        if (f->iFileType && !(f->iFileType & r->file.iFileType)) continue; /* the kinds asked for (0: all) */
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

/* the play itself (its open event, position, controls) is playback.c's */
EXPORT int ManagedLayer_PlayRemoteRecord(void *sdk, void **hDialog, void *session, const char *storage, const char *file, void *hWnd,
    int offset, int fileByteType, int multiFileType, int dataDialogType, void *onEvent, void *onRender)
{
    FileRecord found;
    int known = 0;
    if (!sessionValid(session) || !file) return RESULT_E_NOTFOUND;
    pthread_mutex_lock(&lock);
    for (int i = 0; i < recordCount && !known; i++) if ((known = idMatch(file, records[i].file.szFilePath) > 0)) found = records[i].file;
    *hDialog = (void *)(intptr_t)nextPlay++;
    pthread_mutex_unlock(&lock);
    return playStart(*hDialog, known ? &found : NULL, offset, onEvent, onRender);
}
