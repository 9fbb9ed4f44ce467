/* Stand-in for ManagedLayer.dll (see server.c): the server's side of file transfers. The server's
 * files live in one folder beside the library, ManagedLayer.files/ (on a run bin/ManagedLayer.files):
 * the recordings the server keeps are there as files of their size under the paths the record
 * search gives (the data file's when it is read, a video as zeros, a GPS file as the track of the
 * route the device's plan follows, in the XML the player reads; a voice call's once it ends); an
 * upload puts a file there and a download copies one out, so what one user uploads another can
 * download. FTP sessions (BVFtp*): a login of a logged-in user to a storage (an NRU's id, "NRU_"
 * for the first on line, or a device's own card) gives a session and sends the login event, its
 * error naming a storage unknown or off line; the record search answers through the command
 * callback; downloads and uploads copy in a worker thread with progress and the end through the
 * transfer callback. File transfers (BVFileTransfer*): an open copies between the local file and
 * the folder in the direction it names, with the opened, closed and completed events (and the
 * caller's user data) through the function SetProcFunc set; GetInfo reports the bytes done. Copies
 * go at the bandwidth SetGlobalParam sets (KB/s: 1024 until set, 0 no limit). A missing file, an
 * unknown session or storage fail the call. A device upgrade (CuPuUpgrade) fetches its firmware
 * from the folder: its status (CuGetPuUpdateStatus) climbs to 100% in 5 s, then the device has the
 * firmware's version; a firmware the folder lacks fails. The NRU records an answered voice call
 * until its hang-up, and both logins get the call's voice-call message. The callers send names as
 * byte arrays with no terminator: the length the runtime keeps before an array's bytes bounds them. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <fcntl.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <time.h>
#include <unistd.h>
#include "ManagedLayer.h"

#define MAX_FTP 64
#define MAX_TRANSFERS 64
#define MAX_UPGRADES 16
#define CHUNK (64 * 1024)
#define RESULT_E_IO (RESULT_E_FAILED + 7)
#define RESULT_E_CONNECTFAILED (RESULT_E_FAILED + 21)
#define RESULT_E_ABORTED (RESULT_E_FAILED + 22)
#define FTP_LOGIN 1
#define FTP_SEARCH_RECORDFILE 1
#define TF_PROGRESS 1
#define TF_CLOSE 2
#define FILE_OPENED 1
#define FILE_CLOSED 2
#define FILE_COMPLETED 3
#define SUB_PU_UPDATESTATUS 0x16
#define SUB_PU_UPGRADE 0x20008

#pragma pack(push, 1)
typedef struct { int iSize; void *hSession; char szID[32]; int iTimeOut; } FtpParam;
typedef struct { FtpParam stParam; uint32_t bCapability, iMaxSession, iMaxTransfer, iMaxTransferPerSession, iBandwidthLimit; int iTimeIdle, iReserved[4]; } FtpSessionInfo;
typedef struct { char szPUID[32]; int iChannelIndex, iFileType; int64_t iTimeBegin, iTimeEnd; } FtpFilter; /* times in microseconds */
typedef struct { char szFileName[256], szPUID[32]; int iRecordType; int64_t iFileSize, iTimeBegin, iTimeEnd; } FtpFileInfo;
typedef struct { int iSize; void *hSession; char szTargetID[32], szLocalFilePathName[256], szRemoteFilePathName[256]; uint8_t bIsUpload; int reTransferType; void *pUserData; } TransferParam;
typedef struct { TransferParam stParam; uint32_t iTotalBytes, iTransferBytes; float Percentage; } TransferInfo;
typedef struct { char szFTPID[32], szFilePath[256], szFileName[256]; int bPromptly; } Upgrade;
typedef struct { int iDownloadPercent, iSpeed; WallTime stUpdateFinishTime; } UpdateStatus;
#pragma pack(pop)

typedef void (*FtpOnEvent)(void *ftp, int eventCode, EventCommon *ev);
typedef void (*FtpOnCmd)(void *ftp, int method, int result, void *data, int count, void *userData);
typedef void (*FtpOnTransfer)(void *transfer, int eventCode, void *param, void *userData);
typedef void (*FileOnEvent)(void *transfer, void *userData, int eventCode, int result);

typedef struct { int id; void *session; char target[32], cwd[256]; FtpOnEvent onEvent; FtpOnCmd onCmd; } Ftp;
typedef struct { int id, stop, upload; char local[1024], server[2048]; uint32_t total, done, from; FtpOnTransfer onTransfer; void *userData; int file; TransferParam param; } Transfer;
typedef struct { char pu[32], version[64]; time_t begin; int failed, kb; } Upgrading;
static Ftp ftps[MAX_FTP]; static Transfer transfers[MAX_TRANSFERS]; static Upgrading upgrades[MAX_UPGRADES];
static int nextHandle = 0x1000, bandwidth = 1024;
static FileOnEvent fileEvent;
static char folder[1024];

/* a name sent as a byte array, into out[n] */
static void bytes(char *out, size_t n, const char *raw)
{
    size_t len = 0;
    if (raw) { uintptr_t kept = ((const uintptr_t *)raw)[-1]; len = strnlen(raw, kept < n ? kept : n - 1); }
    memcpy(out, raw, len); out[len] = 0;
}

/* a local path as the caller names it (Windows separators, a drive) on this machine */
static void localPath(char *out, size_t n, const char *name)
{
    copy(out, name + (name[0] && name[1] == ':' ? 2 : 0), n);
    for (char *p = out; *p; p++) if (*p == '\\') *p = '/';
}

static void makeParents(const char *path)
{
    char dir[1024]; copy(dir, path, sizeof dir);
    for (char *p = dir + 1; *p; p++) if (*p == '/') { *p = 0; mkdir(dir, 0755); *p = '/'; }
}

/* the track of the route the device's plan follows, a point each 10 s over the recording, padded
 * with blanks after its end to the recording's size */
static void writeTrack(const char *path, const RecordFile *r)
{
    Coord c[MAX_TOKENS / 2]; int n = deviceRoute(r->pu, c, MAX_TOKENS / 2);
    DeviceInfo *d = deviceInfo(r->pu);
    FILE *f = fopen(path, "w");
    if (!f) return;
    fprintf(f, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<Pu id=\"%s\" name=\"%s\">\n", r->pu, d ? d->szName : r->pu);
    for (int64_t t = r->begin; n > 0 && t <= r->end; t += 10) {
        double at = r->end > r->begin ? (double)(t - r->begin) / (r->end - r->begin) * (n - 1) : 0; int k = (int)at < n - 1 ? (int)at : n - 1;
        Coord a = c[k], b = c[k + 1 < n ? k + 1 : k]; double part = at - k;
        char when[32]; time_t tt = (time_t)t; strftime(when, sizeof when, "%Y-%m-%d %H:%M:%S", gmtime(&tt));
        fprintf(f, "<GPSData time=\"%s\" lat=\"%d\" lng=\"%d\" height=\"0\" angle=\"0\" speed=\"30\" starCount=\"8\" antennaState=\"1\" orientationState=\"1\"/>\n",
            when, (int)(a.iLatitude + (b.iLatitude - a.iLatitude) * part), (int)(a.iLongitude + (b.iLongitude - a.iLongitude) * part));
    }
    fprintf(f, "</Pu>\n");
    for (long at = ftell(f); at < (long)r->size; at++) fputc(at % 80 == 79 ? '\n' : ' ', f);
    fclose(f);
}

/* the folder, with the recordings the server has made since the last call (lock held) */
static const char *serverFolder(void)
{
    static int made;
    Dl_info dl; const char *slash;
    if (!folder[0] && dladdr((void *)serverFolder, &dl) && dl.dli_fname && (slash = strrchr(dl.dli_fname, '/')))
        snprintf(folder, sizeof folder, "%.*s/ManagedLayer.files", (int)(slash - dl.dli_fname), dl.dli_fname);
    else if (!folder[0]) copy(folder, "ManagedLayer.files", sizeof folder);
    mkdir(folder, 0755);
    RecordFile r; char path[2048]; struct stat st;
    for (int i = made; recordAt(i, &r); made = ++i) {
        snprintf(path, sizeof path, "%s%s", folder, r.path);
        if (!stat(path, &st)) continue;
        makeParents(path);
        if (r.type == 4) { writeTrack(path, &r); continue; }
        int fd = open(path, O_CREAT | O_WRONLY, 0644);
        if (fd >= 0) { if (ftruncate(fd, r.size)) perror(path); close(fd); }
    }
    return folder;
}

void serverFiles(void) { serverFolder(); }

/* a file of the folder, by its path there (from cwd when relative): 0 when it leaves the folder */
static int serverPath(char *out, size_t n, const char *cwd, const char *name)
{
    if (strstr(name, "..")) return 0;
    if (name[0] == '/') snprintf(out, n, "%s%s", serverFolder(), name);
    else snprintf(out, n, "%s%s%s%s", serverFolder(), cwd, strcmp(cwd, "/") ? "/" : "", name);
    return 1;
}

/* the storage an id names, into id[32]: 0, or why there is none (lock held) */
static int storage(const char *raw, char *id)
{
    int on = nruFind(raw, id), online = 0;
    if (on >= 0) return on ? 0 : RESULT_E_CONNECTFAILED;
    if (!findDeviceChannel(raw, -1, &online) || !deviceId(raw, id)) return RESULT_E_NOTFOUND;
    return online ? 0 : RESULT_E_PU_NOT_ONLINE;
}

static int isFile(const char *path) { struct stat st; return !stat(path, &st) && S_ISREG(st.st_mode); }

static Ftp *findFtp(void *h) { for (int i = 0; i < MAX_FTP; i++) if (ftps[i].id && ftps[i].id == (int)(intptr_t)h) return &ftps[i]; return NULL; }
static Transfer *findTransfer(void *h) { for (int i = 0; i < MAX_TRANSFERS; i++) if (transfers[i].id && transfers[i].id == (int)(intptr_t)h) return &transfers[i]; return NULL; }

static void spawn(void *(*fn)(void *), void *arg) { pthread_t t; if (pthread_create(&t, NULL, fn, arg) == 0) pthread_detach(t); }

/* ---- the worker: one copy ---- */
static void fileEvents(Transfer *t, int code, int result)
{
    if (fileEvent) fileEvent((void *)(intptr_t)t->id, t->param.pUserData, code, result);
}

static void *copying(void *arg)
{
    pthread_mutex_lock(&lock);
    Transfer *t = findTransfer(arg), job = t ? *t : (Transfer){ 0 };
    pthread_mutex_unlock(&lock);
    if (!t) return NULL;
    usleep(20000);
    if (job.file) fileEvents(&job, FILE_OPENED, 0);
    const char *from = job.upload ? job.local : job.server, *to = job.upload ? job.server : job.local;
    int in = open(from, O_RDONLY), out = -1, result = 0, stopped = 0;
    if (in >= 0) { makeParents(to); out = open(to, O_WRONLY | O_CREAT | (job.from ? 0 : O_TRUNC), 0644); }
    if (in < 0 || out < 0 || lseek(in, job.from, SEEK_SET) < 0 || lseek(out, job.from, SEEK_SET) < 0) result = RESULT_E_IO;
    static char zero[CHUNK]; char buf[CHUNK];
    struct timespec start, now, told = { 0, 0 };
    clock_gettime(CLOCK_MONOTONIC, &start);
    uint32_t done = 0;
    while (!result) {
        pthread_mutex_lock(&lock); stopped = !(t = findTransfer(arg)) || t->stop; pthread_mutex_unlock(&lock);
        if (stopped) { result = RESULT_E_ABORTED; break; }
        ssize_t n = read(in, buf, sizeof buf);
        if (n < 0) result = RESULT_E_IO;
        if (n <= 0) break;
        /* a run of zeros stays a hole, as in the server's recordings */
        if (memcmp(buf, zero, n) ? write(out, buf, n) != n : lseek(out, n, SEEK_CUR) < 0) { result = RESULT_E_IO; break; }
        done += n;
        pthread_mutex_lock(&lock); if ((t = findTransfer(arg))) t->done = done; pthread_mutex_unlock(&lock);
        clock_gettime(CLOCK_MONOTONIC, &now);
        double spent = now.tv_sec - start.tv_sec + (now.tv_nsec - start.tv_nsec) / 1e9, due = bandwidth > 0 ? done / (bandwidth * 1024.0) : 0;
        if (due > spent) usleep((useconds_t)((due - spent) * 1e6));
        if (!job.file && job.onTransfer && (now.tv_sec - told.tv_sec) * 1000 + (now.tv_nsec - told.tv_nsec) / 1000000 >= 200) {
            int kb[2] = { (int)(done / 1024), (int)((job.total - job.from) / 1024) };
            job.onTransfer(arg, TF_PROGRESS, kb, job.userData); told = now;
        }
    }
    if (out >= 0 && !result && ftruncate(out, job.from + done)) result = RESULT_E_IO;
    if (in >= 0) close(in);
    if (out >= 0) close(out);
    if (job.file) { fileEvents(&job, FILE_CLOSED, result); fileEvents(&job, FILE_COMPLETED, result); }
    else if (!stopped && job.onTransfer) {
        int kb[2] = { (int)(done / 1024), (int)((job.total - job.from) / 1024) }; EventCommon ev = { result };
        job.onTransfer(arg, TF_PROGRESS, kb, job.userData);
        job.onTransfer(arg, TF_CLOSE, &ev, job.userData);
    }
    pthread_mutex_lock(&lock); if ((t = findTransfer(arg))) memset(t, 0, sizeof *t); pthread_mutex_unlock(&lock);
    return NULL;
}

/* a copy between a local file and one of the folder: the handle, or why there is none (lock held) */
static int startCopy(void **handle, int upload, const char *local, const char *server, Transfer *with)
{
    Transfer *t = NULL; struct stat st;
    if (!isFile(upload ? local : server)) return RESULT_E_NOTFOUND;
    for (int i = 0; i < MAX_TRANSFERS && !t; i++) if (!transfers[i].id) t = &transfers[i];
    if (!t) return RESULT_E_NOTALLOWED;
    *t = *with; t->id = nextHandle++; t->upload = upload;
    copy(t->local, local, sizeof t->local); copy(t->server, server, sizeof t->server);
    stat(upload ? local : server, &st); t->total = (uint32_t)st.st_size;
    /* an FTP download goes on from the part already there */
    if (!upload && !t->file && !stat(local, &st) && (uint32_t)st.st_size < t->total) t->from = (uint32_t)st.st_size;
    *handle = (void *)(intptr_t)t->id;
    spawn(copying, *handle);
    return 0;
}

/* ---- FTP sessions ---- */
typedef struct { FtpOnEvent onEvent; void *ftp; int error; } LoginJob;
static void *loggedIn(void *arg)
{
    LoginJob *j = arg; EventCommon ev = { j->error };
    usleep(20000);
    if (j->onEvent) j->onEvent(j->ftp, FTP_LOGIN, &ev);
    free(j);
    return NULL;
}

EXPORT int ManagedLayer_BVFtpLogin(void *sdk, void **handle, const FtpParam *param, FtpOnEvent onEvent, FtpOnCmd onCmd)
{
    if (!handle || !param) return RESULT_E_FAILED;
    Ftp *f = NULL; char raw[32];
    copy(raw, param->szID, 32);
    pthread_mutex_lock(&lock);
    if (!sessionValid(param->hSession)) { pthread_mutex_unlock(&lock); return RESULT_E_NOTFOUND; }
    for (int i = 0; i < MAX_FTP && !f; i++) if (!ftps[i].id) f = &ftps[i];
    if (!f) { pthread_mutex_unlock(&lock); return RESULT_E_NOTALLOWED; }
    memset(f, 0, sizeof *f);
    f->id = nextHandle++; f->session = param->hSession; f->onEvent = onEvent; f->onCmd = onCmd; copy(f->cwd, "/", sizeof f->cwd);
    int error = storage(raw, f->target);
    if (error) copy(f->target, raw, 32);
    *handle = (void *)(intptr_t)f->id;
    serverFolder();
    pthread_mutex_unlock(&lock);
    LoginJob *j = malloc(sizeof *j); *j = (LoginJob){ onEvent, *handle, error };
    spawn(loggedIn, j);
    return 0;
}

EXPORT int ManagedLayer_BVFtpLogout(void *sdk, void *handle)
{
    pthread_mutex_lock(&lock);
    Ftp *f = findFtp(handle);
    if (f) memset(f, 0, sizeof *f);
    pthread_mutex_unlock(&lock);
    return f ? 0 : RESULT_E_NOTFOUND;
}

EXPORT int ManagedLayer_BVFtpGetSessionInfo(void *sdk, void *handle, FtpSessionInfo *info)
{
    pthread_mutex_lock(&lock);
    Ftp *f = findFtp(handle);
    if (f && info) {
        memset(info, 0, sizeof *info);
        info->stParam.iSize = sizeof info->stParam; info->stParam.hSession = f->session; copy(info->stParam.szID, f->target, 32);
        info->stParam.iTimeOut = 10000; info->iMaxSession = 0xFFFFFFFF; info->iMaxTransfer = info->iMaxTransferPerSession = MAX_TRANSFERS;
        info->iBandwidthLimit = bandwidth * 1024; info->iTimeIdle = 60;
    }
    pthread_mutex_unlock(&lock);
    return f && info ? 0 : RESULT_E_NOTFOUND;
}

/* the session's directory: cd names one of the folder's ("..": up); mkdir makes one */
static int directory(void *handle, const char *raw, int make)
{
    char name[256], path[2048]; struct stat st; int ret = RESULT_E_NOTFOUND;
    bytes(name, sizeof name, raw);
    pthread_mutex_lock(&lock);
    Ftp *f = findFtp(handle);
    if (f && !make && !strcmp(name, "..")) { char *up = strrchr(f->cwd, '/'); if (up == f->cwd) up[1] = 0; else *up = 0; ret = 0; }
    else if (f && name[0] && serverPath(path, sizeof path, f->cwd, name)) {
        if (make) ret = mkdir(path, 0755) ? RESULT_E_ALREADYEXIST : 0;
        else if (!stat(path, &st) && S_ISDIR(st.st_mode)) {
            ret = 0;
            if (name[0] == '/') copy(f->cwd, name, sizeof f->cwd);
            else { char cwd[600]; snprintf(cwd, sizeof cwd, "%s/%s", strcmp(f->cwd, "/") ? f->cwd : "", name); copy(f->cwd, cwd, sizeof f->cwd); }
        }
    }
    pthread_mutex_unlock(&lock);
    return ret;
}
EXPORT int ManagedLayer_BVFtpCD(void *sdk, void *handle, const char *dir) { return directory(handle, dir, 0); }
EXPORT int ManagedLayer_BVFtpMkdir(void *sdk, void *handle, const char *dir) { return directory(handle, dir, 1); }

/* The recordings the session's storage keeps of a device (channel -1: all), of the file types
 * (0: all) and time of the filter, all in one answer through the command callback. */
typedef struct { Ftp ftp; FtpFilter filter; void *userData; } SearchJob;
static void *searching(void *arg)
{
    SearchJob *j = arg; RecordFile r; int n = 0, total = 0;
    usleep(20000);
    pthread_mutex_lock(&lock);
    while (recordAt(total, &r)) total++;
    FtpFileInfo *out = calloc(total + 1, sizeof *out);
    for (int i = 0; recordAt(i, &r); i++) {
        const FtpFilter *f = &j->filter;
        if (strcmp(r.storage, j->ftp.target) || !idMatch(f->szPUID, r.pu) || (f->iChannelIndex >= 0 && f->iChannelIndex != r.channel)) continue;
        if ((f->iFileType && !(f->iFileType & r.type)) || r.end * 1000000 < f->iTimeBegin || (f->iTimeEnd > 0 && r.begin * 1000000 > f->iTimeEnd)) continue;
        FtpFileInfo *o = &out[n++];
        copy(o->szFileName, r.path, 256); copy(o->szPUID, r.pu, 32); o->iRecordType = 4; /* a manual recording */
        o->iFileSize = r.size; o->iTimeBegin = r.begin * 1000000; o->iTimeEnd = r.end * 1000000;
    }
    pthread_mutex_unlock(&lock);
    if (j->ftp.onCmd) j->ftp.onCmd((void *)(intptr_t)j->ftp.id, FTP_SEARCH_RECORDFILE, 0, out, n, j->userData);
    free(out); free(j);
    return NULL;
}

EXPORT int ManagedLayer_BVFtpSearchRecordV2(void *sdk, void *handle, const FtpFilter *filter, void *userData)
{
    pthread_mutex_lock(&lock);
    Ftp *f = findFtp(handle);
    SearchJob *j = f && filter ? malloc(sizeof *j) : NULL;
    if (j) { j->ftp = *f; j->filter = *filter; j->userData = userData; }
    pthread_mutex_unlock(&lock);
    if (!j) return RESULT_E_NOTFOUND;
    spawn(searching, j);
    return 0;
}

static int ftpCopy(void **transfer, void *handle, const char *remoteRaw, const char *localRaw, FtpOnTransfer onTransfer, void *userData, int upload)
{
    char remote[256], name[1024], local[1024], path[2048]; int ret = RESULT_E_NOTFOUND;
    bytes(remote, sizeof remote, remoteRaw); bytes(name, sizeof name, localRaw); localPath(local, sizeof local, name);
    pthread_mutex_lock(&lock);
    Ftp *f = findFtp(handle); struct stat st;
    /* a download into a folder keeps the file's name */
    if (!upload && !stat(local, &st) && S_ISDIR(st.st_mode)) { strncat(local, "/", sizeof local - strlen(local) - 1); strncat(local, strrchr(remote, '/') ? strrchr(remote, '/') + 1 : remote, sizeof local - strlen(local) - 1); }
    if (f && transfer && remote[0] && local[0] && serverPath(path, sizeof path, f->cwd, remote)) {
        Transfer with = { 0 }; with.onTransfer = onTransfer; with.userData = userData;
        ret = startCopy(transfer, upload, local, path, &with);
    }
    pthread_mutex_unlock(&lock);
    return ret;
}
EXPORT int ManagedLayer_BVFtpDownload(void *sdk, void **transfer, void *handle, const char *remote, const char *local, FtpOnTransfer onTransfer) { return ftpCopy(transfer, handle, remote, local, onTransfer, NULL, 0); }
EXPORT int ManagedLayer_BVFtpDownloadV2(void *sdk, void **transfer, void *handle, const char *remote, const char *local, FtpOnTransfer onTransfer, void *userData) { return ftpCopy(transfer, handle, remote, local, onTransfer, userData, 0); }
EXPORT int ManagedLayer_BVFtpUpload(void *sdk, void **transfer, void *handle, const char *remote, const char *local, FtpOnTransfer onTransfer) { return ftpCopy(transfer, handle, remote, local, onTransfer, NULL, 1); }
EXPORT int ManagedLayer_BVFtpUploadV2(void *sdk, void **transfer, void *handle, const char *remote, const char *local, FtpOnTransfer onTransfer, void *userData) { return ftpCopy(transfer, handle, remote, local, onTransfer, userData, 1); }

/* stops a transfer; an FTP one ends with no event, a file transfer's closed and completed events tell of it */
static int stop(void *transfer)
{
    pthread_mutex_lock(&lock);
    Transfer *t = findTransfer(transfer);
    if (t) t->stop = 1;
    pthread_mutex_unlock(&lock);
    return t ? 0 : RESULT_E_NOTFOUND;
}
EXPORT int ManagedLayer_BVFtpTransClose(void *sdk, void *transfer) { return stop(transfer); }

/* ---- file transfers ---- */
EXPORT int ManagedLayer_BVFileTransferSetProcFunc(void *sdk, FileOnEvent onEvent) { fileEvent = onEvent; return 0; }
EXPORT int ManagedLayer_BVFileTransferSetGlobalParam(void *sdk, const int *bandwidthKB) { if (bandwidthKB) bandwidth = *bandwidthKB; return 0; }

EXPORT int ManagedLayer_BVFileTransferOpen(void *sdk, void **transfer, const TransferParam *param)
{
    if (!transfer || !param) return RESULT_E_FAILED;
    char local[1024], path[2048], raw[32]; int ret;
    localPath(local, sizeof local, param->szLocalFilePathName); copy(raw, param->szTargetID, 32);
    pthread_mutex_lock(&lock);
    Transfer with = { 0 }; with.file = 1; with.param = *param;
    if (!sessionValid(param->hSession)) ret = RESULT_E_NOTFOUND;
    else if ((ret = storage(raw, with.param.szTargetID))) ;
    else if (!param->szRemoteFilePathName[0] || !local[0] || !serverPath(path, sizeof path, "/", param->szRemoteFilePathName)) ret = RESULT_E_NOTFOUND;
    else ret = startCopy(transfer, param->bIsUpload != 0, local, path, &with);
    pthread_mutex_unlock(&lock);
    return ret;
}

EXPORT int ManagedLayer_BVFileTransferGetInfo(void *sdk, void *transfer, TransferInfo *info)
{
    pthread_mutex_lock(&lock);
    Transfer *t = findTransfer(transfer);
    if (t && info) {
        info->stParam = t->param; info->iTotalBytes = t->total; info->iTransferBytes = t->done;
        info->Percentage = t->total ? (float)t->done / t->total : 1;
    }
    pthread_mutex_unlock(&lock);
    return t && info ? 0 : RESULT_E_NOTFOUND;
}

EXPORT int ManagedLayer_BVFileTransferClose(void *sdk, void *transfer) { return stop(transfer); }

/* ---- the voice calls the NRU records: from the answer to the hang-up; both logins then hear of
 * the call (a voice-call message with its id, its caller and its length) ---- */
#define MAX_TALKS 16
#define SUB_IM_MSG 0x22620
#define IM_TYPE_CALL_AUDIO 9
typedef struct { char id[64]; void *caller, *callee; time_t begin; } Talk;
typedef struct __attribute__((packed)) { char szCallID[64], szApplyerUserID[32]; uint8_t iState; int iDuration; } AvCall;
static Talk talks[MAX_TALKS];

void callAnswered(const char *callId, void *caller, void *callee)
{
    pthread_mutex_lock(&lock);
    Talk *t = &talks[0];
    for (int i = 0; i < MAX_TALKS; i++) if (!talks[i].id[0]) { t = &talks[i]; break; }
    copy(t->id, callId, 64); t->caller = caller; t->callee = callee; t->begin = time(NULL);
    pthread_mutex_unlock(&lock);
}

void callEnded(const char *callId)
{
    static int64_t nextMsg = (int64_t)1 << 40;
    char nru[32], client[2][32], user[2][32]; int applier[2];
    pthread_mutex_lock(&lock);
    for (int i = 0; i < MAX_TALKS; i++) {
        Talk t = talks[i];
        if (!t.id[0] || strncmp(t.id, callId, 64)) continue;
        memset(&talks[i], 0, sizeof talks[i]);
        time_t now = time(NULL); int seconds = now > t.begin ? (int)(now - t.begin) : 1;
        if (nruFind("NRU_", nru) == 1) addCallRecord(t.id, nru, t.begin, seconds);
        if (!sessionUser(t.caller, client[0], user[0], &applier[0]) || !sessionUser(t.callee, client[1], user[1], &applier[1])) break;
        ImMsg m; struct tm tm; gmtime_r(&now, &tm);
        memset(&m, 0, sizeof m);
        m.msgType = IM_TYPE_CALL_AUDIO; m.msgSendTime = (WallTime){ tm.tm_year + 1900, tm.tm_mon + 1, tm.tm_mday, tm.tm_hour, tm.tm_min, tm.tm_sec };
        AvCall call = { "", "", 0, seconds }; /* answered */
        copy(call.szCallID, t.id, 64); copy(call.szApplyerUserID, user[0], 32); memcpy(m.stMsg, &call, sizeof call);
        for (int k = 0; k < 2; k++) {
            m.iMsgID = nextMsg++;
            notifySession(k ? t.caller : t.callee, SUB_IM_MSG, client[k ? 1 : 0], applier[k ? 1 : 0], user[k ? 0 : 1], 0, memcpy(malloc(sizeof m), &m, sizeof m), 1);
        }
        break;
    }
    serverFolder();
    pthread_mutex_unlock(&lock);
}

/* ---- a device's firmware upgrade ---- */
EXPORT int ManagedLayer_CuPuUpgrade(void *sdk, void *session, const char *puRaw, const Upgrade *up)
{
    char pu[32], nru[32], name[600], path[2048]; int online = 0, ret = 0; struct stat st;
    pthread_mutex_lock(&lock);
    if (!up || !sessionValid(session) || !findDeviceChannel(puRaw, -1, &online) || !deviceId(puRaw, pu)) ret = RESULT_E_NOTFOUND;
    else if (!online) ret = RESULT_E_PU_NOT_ONLINE;
    else {
        Upgrading *u = NULL;
        for (int i = 0; i < MAX_UPGRADES && !u; i++) if (!upgrades[i].pu[0] || !strcmp(upgrades[i].pu, pu)) u = &upgrades[i];
        if (!u) u = &upgrades[0];
        memset(u, 0, sizeof *u); copy(u->pu, pu, 32); u->begin = time(NULL);
        snprintf(name, sizeof name, "%s%s%s", up->szFilePath, up->szFilePath[0] ? "/" : "", up->szFileName);
        u->failed = storage(up->szFTPID, nru) || !up->szFileName[0] || !serverPath(path, sizeof path, "/", name) || stat(path, &st) || !S_ISREG(st.st_mode);
        u->kb = u->failed ? 0 : (int)(st.st_size / 1024);
        copy(u->version, up->szFileName, 64);
        char *dot = strrchr(u->version, '.'); if (dot) *dot = 0;
    }
    pthread_mutex_unlock(&lock);
    if (!ret) answer(JOB_CONTROL, session, SUB_PU_UPGRADE, pu, 0, NULL, 0, NULL, 0, 0);
    return ret;
}

/* the device fetches the firmware over 5 s (0 to 100%, failed: speed -1), is upgraded then and
 * reports no upgrade (-1%) from 10 s on, with the time it ended */
EXPORT int ManagedLayer_CuGetPuUpdateStatus(void *sdk, void *session, const char *puRaw)
{
    char pu[32]; int online = 0;
    UpdateStatus *s = calloc(1, sizeof *s);
    pthread_mutex_lock(&lock);
    int known = findDeviceChannel(puRaw, -1, &online) && deviceId(puRaw, pu);
    Upgrading *u = NULL;
    for (int i = 0; known && i < MAX_UPGRADES && !u; i++) if (!strcmp(upgrades[i].pu, pu)) u = &upgrades[i];
    time_t spent = u ? time(NULL) - u->begin : 0, end = u ? u->begin + 5 : 0;
    if (!u) s->iDownloadPercent = -1;
    else if (u->failed) { s->iSpeed = -1; end = u->begin; }
    else { s->iDownloadPercent = spent >= 10 ? -1 : spent >= 5 ? 100 : (int)spent * 20; s->iSpeed = spent < 5 ? u->kb / 5 : 0; }
    if (u && !u->failed && spent >= 5) copy(deviceInfo(pu)->szSoftwareVersion, u->version, 64);
    if (u && (u->failed || spent >= 5)) {
        struct tm tm; localtime_r(&end, &tm);
        s->stUpdateFinishTime = (WallTime){ tm.tm_year + 1900, tm.tm_mon + 1, tm.tm_mday, tm.tm_hour, tm.tm_min, tm.tm_sec };
    }
    pthread_mutex_unlock(&lock);
    if (!known) { free(s); answer(JOB_QUERY, session, SUB_PU_UPDATESTATUS, "", 0, NULL, RESULT_E_NOTFOUND, NULL, 0, 0); return 0; }
    answerBlock(JOB_QUERY, session, SUB_PU_UPDATESTATUS, pu, 0, NULL, 0, s, 1);
    return 0;
}
