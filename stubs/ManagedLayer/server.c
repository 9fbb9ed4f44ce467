/* Stand-in for ManagedLayer.dll: the SDK and the platform server behind it, for this project's
 * tests and runs. Written from the callers in 004_SelraRix; no video, no network. It keeps a
 * small server state read from ManagedLayer.txt (beside the library, see the README): users with
 * passwords, user groups (users.c), devices with channels. Login, the device and online-user
 * lists, and each device setting that a set stores and the next get returns, answer through the
 * callbacks the caller registers, from a worker thread, as the real SDK does. */
#define _GNU_SOURCE
#include <ctype.h>
#include <dlfcn.h>
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include <unistd.h>
#include <arpa/inet.h>
#include <sys/socket.h>
#include "ManagedLayer.h"

#define MAX_ITEMS 64
#define MAX_CHANNELS 16
#define MAX_CONFIGS 1024

typedef struct { PUOneChannelInfo ch[MAX_CHANNELS]; int count; DeviceInfo info; int online; time_t clockOffset; } Device;
typedef struct { char pu[32]; int sub, index, size, count; unsigned char *data; } Config;
typedef struct { int id; int applier; char user[32], client[32], addr[128]; time_t login; ServerOnEvent onEvent; CuOnCommand onCommand; ServerParam param; } Session;

pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
char serverId[32] = "CMS_0001";
static char serverName[64] = "Platform", serverVersion[64] = "1.0";
static Device devices[MAX_ITEMS]; static int deviceCount;
static Config configs[MAX_CONFIGS]; static int configCount;
static Session sessions[MAX_ITEMS]; static int sessionCount, nextSession = 1;
static ServerNotify notifyCb; static CmdResult queryCb, controlCb; static OnResponse responseCb;
static int loaded;

void copy(char *dst, const char *src, size_t n) { size_t len = src ? strnlen(src, n - 1) : 0; memcpy(dst, src, len); dst[len] = 0; }

/* A struct of size bytes and the count records of itemSize bytes its pointer at ptrOff points to
 * (none: zeros), as one block with the records right after the struct and the pointer set to
 * them, so that one free releases it. */
void *flatCopy(const void *src, size_t size, size_t ptrOff, int count, size_t itemSize)
{
    size_t items = count > 0 ? count * itemSize : 0;
    unsigned char *b = calloc(1, size + items + 1), *from;
    memcpy(b, src, size); memcpy(&from, b + ptrOff, sizeof from);
    if (items && from) memcpy(b + size, from, items);
    unsigned char *to = items ? b + size : NULL;
    memcpy(b + ptrOff, &to, sizeof to);
    return b;
}

/* Degrees as the SDK carries them: times 10^7, rounded. */
int degrees(const char *text) { double v = atof(text) * 10000000; return (int)(v < 0 ? v - 0.5 : v + 0.5); }

static Device *findDevice(const char *raw);

/* The server's port on this machine: what connects is closed at once (the login form probes it
 * before a login and probes again while it fails). A port another process holds is left to it. */
static void *listenPort(void *arg)
{
    struct sockaddr_in a = { .sin_family = AF_INET, .sin_port = htons((int)(intptr_t)arg), .sin_addr.s_addr = htonl(INADDR_LOOPBACK) };
    int one = 1, fd = socket(AF_INET, SOCK_STREAM, 0);
    if (fd < 0) return NULL;
    setsockopt(fd, SOL_SOCKET, SO_REUSEADDR, &one, sizeof one);
    if (bind(fd, (struct sockaddr *)&a, sizeof a) || listen(fd, 16)) { close(fd); return NULL; }
    for (;;) { int c = accept(fd, NULL, NULL); if (c >= 0) close(c); }
}

/* The data file sits beside the library: found through the library's own path. */
static void load(void)
{
    Dl_info dl; char path[1024] = "ManagedLayer.txt", line[2048];
    if (loaded) return;
    loaded = 1;
    if (dladdr((void *)load, &dl) && dl.dli_fname) {
        copy(path, dl.dli_fname, sizeof path);
        char *slash = strrchr(path, '/');
        if (slash) strcpy(slash + 1, "ManagedLayer.txt"); else strcpy(path, "ManagedLayer.txt");
    }
    FILE *f = fopen(path, "r");
    if (!f) { fprintf(stderr, "ManagedLayer stand-in: no data file %s\n", path); return; }
    while (fgets(line, sizeof line, f)) {
        char *t[MAX_TOKENS] = {0}; int n = 0;
        for (char *p = strtok(line, "\t\r\n"); p && n < MAX_TOKENS; p = strtok(NULL, "\t\r\n")) t[n++] = p;
        if (n == 0 || t[0][0] == '#') continue;
        if (!strcmp(t[0], "server") && n >= 4) { copy(serverId, t[1], 32); copy(serverName, t[2], 64); copy(serverVersion, t[3], 64); }
        else if (!strcmp(t[0], "listen") && n >= 2) { pthread_t l; if (!pthread_create(&l, NULL, listenPort, (void *)(intptr_t)atoi(t[1]))) pthread_detach(l); }
        else if (!strcmp(t[0], "group")) loadGroup(t, n);
        else if (!strcmp(t[0], "user")) loadUser(t, n);
        else if (loadServer(t, n) || loadMap(t, n) || loadRecord(t, n) || loadEvent(t, n) || loadLinkAction(t, n) || loadPreview(t, n)) continue;
        else if (!strcmp(t[0], "ua") && n >= 3 && sessionCount < MAX_ITEMS) { /* a user agent (a phone's client) on line from the start */
            Session *s = &sessions[sessionCount++]; memset(s, 0, sizeof *s);
            s->id = nextSession++; s->applier = 1000 + s->id; s->login = time(NULL); copy(s->client, t[1], 32); copy(s->user, t[2], 32); copy(s->addr, "127.0.0.1", 128);
            logCuLogin(s->client, s->user, s->addr, s->applier, s->login);
        }
        else if (!strcmp(t[0], "device") && n >= 6 && deviceCount < MAX_ITEMS) {
            Device *d = &devices[deviceCount++]; memset(d, 0, sizeof *d);
            copy(d->info.szID, t[1], 32); copy(d->info.szName, t[2], 64); d->online = atoi(t[3]);
            d->info.iLongitude = degrees(t[4]); d->info.iLatitude = degrees(t[5]);
            copy(d->info.szManufacturer, "stand-in", 64); copy(d->info.szProductName, "camera", 64);
            copy(d->info.szSoftwareVersion, "1.0", 64); copy(d->info.szHardwareVersion, "1.0", 64);
            logPuLogin(d->info.szID, d->online);
        } else if (!strcmp(t[0], "ports") && n >= 11) {
            Device *d = findDevice(t[1]);
            if (d) {
                int *count[] = { &d->info.iAudioInCount, &d->info.iAudioOutCount, &d->info.iPTZCount, &d->info.iSerialPortCount,
                    &d->info.iAlertInCount, &d->info.iAlertOutCount, &d->info.iGPSCount, &d->info.iStorageCount, &d->info.iWIFICount };
                for (int k = 0; k < 9; k++) *count[k] = atoi(t[2 + k]);
                /* the GPS and serial ports are listed as channels too, as the server lists them: 0x10000 + n, 0x10100 + n */
                for (int k = 0; k < d->info.iGPSCount + d->info.iSerialPortCount && d->count < MAX_CHANNELS; k++) {
                    PUOneChannelInfo *c = &d->ch[d->count++]; int gps = k < d->info.iGPSCount, n = gps ? k : k - d->info.iGPSCount;
                    c->iChannelIndex = (gps ? 0x10000 : 0x10100) + n; c->iPTZIndex = 255; snprintf(c->szName, 64, gps ? "GPS%d" : "COM%d", n + 1);
                }
                d->info.iChannelCount = d->count;
            }
        } else if (!strcmp(t[0], "channel") && n >= 5) {
            for (int i = 0; i < deviceCount; i++) if (!strcmp(devices[i].info.szID, t[1]) && devices[i].count < MAX_CHANNELS) {
                PUOneChannelInfo *c = &devices[i].ch[devices[i].count++];
                c->iChannelIndex = atoi(t[2]); copy(c->szName, t[3], 64); c->iMediaDir = atoi(t[4]); c->iPTZIndex = n > 5 ? atoi(t[5]) : 255; /* 255: no PTZ, as the client reads it */
                devices[i].info.iChannelCount = devices[i].count; devices[i].info.iVideoInCount++;
            }
        }
    }
    fclose(f);
    serverFiles();
}

/* Ids come as UTF-8 bytes with no terminator (the caller's array, read as far as an id goes):
 * how well raw names known, 0 not at all; an id the bytes start with that ends where the bytes
 * can go on no id (past a letter, digit, '_' or '-') beats a longer one, then the longest wins. */
int idMatch(const char *raw, const char *known)
{
    size_t len = strlen(known);
    if (!raw || !len || strncmp(raw, known, len)) return 0;
    unsigned char next = raw[len];
    return (int)len + (isalnum(next) || next == '_' || next == '-' ? 0 : 1000);
}

static Device *findDevice(const char *raw)
{
    Device *best = NULL; int bestScore = 0;
    for (int i = 0; i < deviceCount; i++) {
        int score = idMatch(raw, devices[i].info.szID);
        if (score > bestScore) { best = &devices[i]; bestScore = score; }
    }
    return best;
}

/* The known device id the raw bytes name, into id[32]; 0 when there is none. */
int deviceId(const char *raw, char *id)
{
    Device *d = findDevice(raw);
    copy(id, d ? d->info.szID : "", 32);
    return d != NULL;
}

static Session *findSession(void *h)
{
    for (int i = 0; i < sessionCount; i++) if (sessions[i].id == (int)(intptr_t)h) return &sessions[i];
    return NULL;
}

int sessionValid(void *session) { return findSession(session) != NULL; }

DeviceInfo *deviceInfo(const char *raw) { Device *d = findDevice(raw); return d ? &d->info : NULL; }

int sessionUser(void *session, char *client, char *user, int *applier)
{
    Session *s = findSession(session);
    if (!s) return 0;
    copy(client, s->client, 32); copy(user, s->user, 32); *applier = s->applier;
    return 1;
}

/* A device and, for channel >= 0, one of its channels: NULL when there is none. */
void *findDeviceChannel(const char *puId, int channel, int *online)
{
    Device *d = findDevice(puId);
    if (!d) { /* a login on line (a user agent's camera, a user's voice call) streams at channel 0 */
        for (int i = 0; i < sessionCount; i++) if (idMatch(puId, sessions[i].client) && channel <= 0) { *online = 1; return &sessions[i]; }
        return NULL;
    }
    *online = d->online;
    if (channel < 0) return d;
    for (int i = 0; i < d->count; i++) if (d->ch[i].iChannelIndex == channel) return &d->ch[i];
    return NULL;
}

/* ---- answers, from a worker thread ---- */
typedef struct Job { int kind; void *session; int sub, index, result, percent, count, code, sentCount, sourceIndex, keep; size_t itemSize;
    char target[32], source[32]; void *userData; unsigned char *data; ServerOnEvent onEvent; int slot; unsigned turn; } Job;
enum { JOB_NOTIFY = JOB_CONTROL + 1, JOB_NOTIFY_ONE, JOB_COMMAND };

/* A session's query and control results reach it in the order of its calls, as a server's answers
 * come over the session's one connection, and the notices to all sessions in the order of their
 * changes: each session's answers (and the notices) posted and delivered so far. */
#define MAX_TURNS 64
static struct { void *session; unsigned posted, delivered; } turns[MAX_TURNS];
static pthread_mutex_t turnLock = PTHREAD_MUTEX_INITIALIZER; static pthread_cond_t turnDone = PTHREAD_COND_INITIALIZER;

/* the session's entry (turnLock held): its own, else one with nothing outstanding */
static int turnOf(void *session)
{
    int idle = -1;
    for (int i = 0; i < MAX_TURNS; i++) {
        if (turns[i].session == session) return i;
        if (idle < 0 && turns[i].posted == turns[i].delivered) idle = i;
    }
    if (idle >= 0) { turns[idle].session = session; turns[idle].posted = turns[idle].delivered = 0; }
    return idle;
}

static void *run(void *arg)
{
    Job *j = arg;
    int t = j->slot;
    usleep(20000);
    if (t >= 0) {
        pthread_mutex_lock(&turnLock);
        while (turns[t].delivered != j->turn) pthread_cond_wait(&turnDone, &turnLock);
        pthread_mutex_unlock(&turnLock);
    }
    if (j->kind == JOB_EVENT) {
        EventCommon ev = { j->code };
        if (j->onEvent) j->onEvent(j->session, j->sub, &ev);
    } else if (j->kind == JOB_NOTIFY) {
        /* a change of the server's data goes to every session logged in but j->session (NULL: all) */
        NotifyMsgContent msg; void *handles[MAX_ITEMS]; int n = 0;
        memset(&msg, 0, sizeof msg);
        msg.iSubMethod = j->sub; copy(msg.szSourceID, serverId, 32); copy(msg.szTargetID, j->target, 32);
        msg.stMsgContent.iDataCount = j->count; msg.stMsgContent.pData = j->data;
        pthread_mutex_lock(&lock);
        for (int i = 0; i < sessionCount; i++) if ((void *)(intptr_t)sessions[i].id != j->session) handles[n++] = (void *)(intptr_t)sessions[i].id;
        pthread_mutex_unlock(&lock);
        for (int i = 0; i < n; i++) if (notifyCb) notifyCb(handles[i], &msg);
    } else if (j->kind == JOB_COMMAND) {
        /* a command from another login to the session's own command callback, its content after it */
        Command *cmd = (Command *)j->data;
        cmd->stMsgContent.pData = j->data + sizeof(Command);
        pthread_mutex_lock(&lock); Session *s = findSession(j->session); CuOnCommand cb = s ? s->onCommand : NULL; int agent = s && !cb && !strncmp(s->client, "UA_", 3); pthread_mutex_unlock(&lock);
        if (cb) cb(cmd);
        else if (agent) { EventSessionCmd yes = { 0, 100 }; ManagedLayer_CuAfterCuCommand(NULL, j->session, cmd, &yes); } /* a user agent's phone client says yes */
    } else if (j->kind == JOB_NOTIFY_ONE) {
        /* a message from one user to j->session: who sent it and to whom */
        NotifyMsgContent msg;
        memset(&msg, 0, sizeof msg);
        msg.iSubMethod = j->sub; copy(msg.szSourceID, j->source, 32); msg.iSourceIndex = j->sourceIndex;
        copy(msg.szTargetID, j->target, 32); msg.iTargetIndex = j->index;
        msg.stMsgContent.iDataCount = j->count; msg.stMsgContent.pData = j->data;
        if (notifyCb) notifyCb(j->session, &msg);
    } else {
        Command cmd; EventSessionCmd ev;
        memset(&cmd, 0, sizeof cmd); memset(&ev, 0, sizeof ev);
        cmd.iSize = sizeof cmd; cmd.iMethod = j->kind == JOB_QUERY ? 1 : 2; /* query or control, as the command was sent */ cmd.iSubMethod = j->sub; cmd.iTargetIndex = j->index; cmd.pUserData = j->userData;
        cmd.stMsgContent.iDataCount = j->sentCount; /* how many records the command sent */
        if (j->sentCount && j->data) cmd.stMsgContent.pData = j->data; /* an answer whose block is the command sent */
        copy(cmd.szSourceID, serverId, 32); copy(cmd.szTargetID, j->target, 32);
        ev.iResult = j->result; ev.iPercent = j->percent; ev.stContent.iDataCount = j->count; ev.stContent.pData = j->data;
        CmdResult cb = j->kind == JOB_QUERY ? queryCb : controlCb;
        if (cb) cb(j->session, &cmd, &ev);
    }
    if (t >= 0) { pthread_mutex_lock(&turnLock); turns[t].delivered++; pthread_cond_broadcast(&turnDone); pthread_mutex_unlock(&turnLock); }
    if (!j->keep) free(j->data);
    free(j);
    return NULL;
}

static void post(Job *j)
{
    pthread_t t;
    pthread_mutex_lock(&turnLock);
    j->slot = j->session && (j->kind == JOB_QUERY || j->kind == JOB_CONTROL) ? turnOf(j->session) : j->kind == JOB_NOTIFY ? turnOf(&notifyCb) : -1;
    if (j->slot >= 0) j->turn = turns[j->slot].posted;
    int made = pthread_create(&t, NULL, run, j) == 0;
    if (made && j->slot >= 0) turns[j->slot].posted++;
    pthread_mutex_unlock(&turnLock);
    if (made) pthread_detach(t); else { free(j->data); free(j); }
}

/* block: malloc'd data the answer owns and frees; sent: the records the command carried */
void answerSent(int kind, void *session, int sub, const char *target, int index, void *userData, int result, void *block, int count, int sent)
{
    char client[32], user[32]; int applier, known;
    if (kind == JOB_CONTROL) {
        pthread_mutex_lock(&lock); known = sessionUser(session, client, user, &applier); pthread_mutex_unlock(&lock);
        if (known) logOperate(client, user, applier, sub, target, index, result);
    }
    Job *j = calloc(1, sizeof *j);
    j->kind = kind; j->session = session; j->sub = sub; j->index = index; j->userData = userData;
    j->result = result; j->percent = 100; j->count = block ? count : 0; j->data = block; j->sentCount = sent;
    copy(j->target, target, 32);
    post(j);
}

void answerStored(void *session, int sub, const char *target, int index, void *userData, int result, void *kept, int count)
{
    Job *j = calloc(1, sizeof *j);
    j->kind = JOB_CONTROL; j->session = session; j->sub = sub; j->index = index; j->userData = userData;
    j->result = result; j->percent = 100; j->count = kept ? count : 0; j->data = kept; j->keep = 1;
    copy(j->target, target, 32);
    post(j);
}

void answerBlock(int kind, void *session, int sub, const char *target, int index, void *userData, int result, void *block, int count)
{
    answerSent(kind, session, sub, target, index, userData, result, block, count, 0);
}

void answer(int kind, void *session, int sub, const char *target, int index, void *userData, int result, const void *items, int count, size_t size)
{
    void *block = NULL;
    if (count > 0 && size > 0) { block = malloc(count * size); memcpy(block, items, count * size); }
    answerBlock(kind, session, sub, target, index, userData, result, block, count);
}

void notifyAll(int sub, const char *target, const void *items, int count, size_t size)
{
    answer(JOB_NOTIFY, NULL, sub, target, 0, NULL, 0, items, count, size);
}

void notifyAllBlock(int sub, const char *target, void *block, int count)
{
    answerBlock(JOB_NOTIFY, NULL, sub, target, 0, NULL, 0, block, count);
}

void notifyOthers(void *session, int sub, const char *target, void *block, int count)
{
    answerBlock(JOB_NOTIFY, session, sub, target, 0, NULL, 0, block, count);
}

void notifySession(void *session, int sub, const char *source, int sourceIndex, const char *target, int targetIndex, void *block, int count)
{
    Job *j = calloc(1, sizeof *j);
    j->kind = JOB_NOTIFY_ONE; j->session = session; j->sub = sub; j->index = targetIndex; j->sourceIndex = sourceIndex;
    j->count = block ? count : 0; j->data = block;
    copy(j->source, source, 32); copy(j->target, target, 32);
    post(j);
}

void commandSession(void *session, const Command *cmd, const void *content, size_t size)
{
    Job *j = calloc(1, sizeof *j);
    j->kind = JOB_COMMAND; j->session = session; j->data = malloc(sizeof *cmd + size);
    memcpy(j->data, cmd, sizeof *cmd); memcpy(j->data + sizeof *cmd, content, size);
    post(j);
}

int sessionsOf(void **handles, char users[][32], char clients[][32], int *appliers, int most)
{
    int n = 0;
    for (int i = 0; i < sessionCount && n < most; i++, n++) {
        handles[n] = (void *)(intptr_t)sessions[i].id; appliers[n] = sessions[i].applier;
        copy(users[n], sessions[i].user, 32); copy(clients[n], sessions[i].client, 32);
    }
    return n;
}

/* ---- session ---- */
EXPORT int ManagedLayer_Init(void **sdkHandle)
{
    pthread_mutex_lock(&lock); load(); pthread_mutex_unlock(&lock);
    *sdkHandle = (void *)&loaded;
    return 0;
}

EXPORT int ManagedLayer_CuSetServerOntify(void *sdk, ServerNotify cb) { notifyCb = cb; return 0; }
EXPORT int ManagedLayer_CuSetPuQueryResultProcFunc(void *sdk, CmdResult cb) { queryCb = cb; return 0; }
EXPORT int ManagedLayer_CuSetPuControlResultProcFunc(void *sdk, CmdResult cb) { controlCb = cb; return 0; }
EXPORT int ManagedLayer_CuSetOnResponseCallBack(void *sdk, OnResponse cb) { responseCb = cb; return 0; }

EXPORT int ManagedLayer_CuLogin(void *sdk, void **session, ServerParam *param, ServerOnEvent onEvent, CuOnCommand onCommand)
{
    int code = RESULT_E_AUTHORIZE_FAILED, applier = 0;
    pthread_mutex_lock(&lock);
    load();
    if (!strcmp(param->szServerAddr, "127.0.0.1") || !strcmp(param->szServerAddr, "localhost")) {
        if (checkPassword(param->szUserName, param->szPassword)) code = 0;
    } else code = RESULT_E_NOTFOUND;
    int id = nextSession++;
    if (code == 0 && sessionCount < MAX_ITEMS) {
        Session *s = &sessions[sessionCount++];
        memset(s, 0, sizeof *s);
        s->id = id; s->applier = applier = 1000 + id; s->login = time(NULL); s->onEvent = onEvent; s->onCommand = onCommand; s->param = *param;
        copy(s->user, param->szUserName, 32); copy(s->client, param->szClientID, 32); copy(s->addr, param->szServerAddr, 128);
        logCuLogin(s->client, s->user, s->addr, s->applier, s->login);
    }
    pthread_mutex_unlock(&lock);
    *session = (void *)(intptr_t)id;
    Job *j = calloc(1, sizeof *j);
    j->kind = JOB_EVENT; j->session = *session; j->sub = 1; j->code = code; j->onEvent = onEvent;
    post(j);
    if (code == 0) { eventsStart(); serverEventValue(*session, 20480, param->szUserName, 0, param->szClientID, applier); } /* the others hear of the login */
    return 0;
}

EXPORT int ManagedLayer_CuLogout(void *sdk, void *session)
{
    ServerOnEvent onEvent = NULL; char user[32] = "", client[32] = ""; int applier = 0;
    pthread_mutex_lock(&lock);
    for (int i = 0; i < sessionCount; i++) if (sessions[i].id == (int)(intptr_t)session) {
        copy(user, sessions[i].user, 32); copy(client, sessions[i].client, 32); applier = sessions[i].applier;
        onEvent = sessions[i].onEvent; logCuLogout(sessions[i].applier); sessions[i] = sessions[--sessionCount]; break;
    }
    pthread_mutex_unlock(&lock);
    if (!onEvent) return RESULT_E_NOTFOUND;
    serverEventValue(NULL, 20481, user, 0, client, applier);
    Job *j = calloc(1, sizeof *j);
    j->kind = JOB_EVENT; j->session = session; j->sub = 2; j->onEvent = onEvent;
    post(j);
    return 0;
}

EXPORT int ManagedLayer_CuGetSessionInfo(void *sdk, void *session, SessionInfo *info)
{
    int ret = RESULT_E_NOTFOUND;
    pthread_mutex_lock(&lock);
    Session *s = findSession(session);
    if (s) {
        memset(info, 0, sizeof *info);
        copy(info->szServerName, serverName, 64); copy(info->szServerID, serverId, 32);
        copy(info->szDomain, serverName, 64); copy(info->szServerVersion, serverVersion, 64);
        info->iApplierID = s->applier; info->iOnlineStatus = 3; /* a session on line, as the central-server pane reads it */
        info->iLoginTime = (int64_t)s->login * 1000; info->iOnlineTime = (int)(time(NULL) - s->login);
        info->ServerParam = s->param;
        ret = 0;
    }
    pthread_mutex_unlock(&lock);
    return ret;
}

/* ---- lists ---- */
/* One block: head bytes, the PUChannelInfo array of the devices which[0..n), then each device's channels. */
static unsigned char *puBlockOf(const int *which, int n, size_t head)
{
    int i;
    size_t size = head + n * sizeof(PUChannelInfo);
    for (i = 0; i < n; i++) size += devices[which[i]].count * sizeof(PUOneChannelInfo);
    unsigned char *block = calloc(1, size ? size : 1), *chans = block + head + n * sizeof(PUChannelInfo);
    for (i = 0; i < n; i++) {
        PUChannelInfo *p = (PUChannelInfo *)(block + head) + i; Device *d = &devices[which[i]];
        copy(p->szPUID, d->info.szID, 32); copy(p->szPUName, d->info.szName, 64);
        p->iChannelCount = d->count; p->pChannel = chans; p->iOnlineStatus = d->online; p->iOnlineThrough = 2;
        p->iLatitude = d->info.iLatitude; p->iLongitude = d->info.iLongitude; p->iVideoInCount = p->iAVCount = d->info.iVideoInCount;
        p->iAudioInCount = d->info.iAudioInCount; p->iAudioOutCount = d->info.iAudioOutCount; p->iPTZCount = d->info.iPTZCount;
        p->iSerialPortCount = d->info.iSerialPortCount; p->iAlertInCount = d->info.iAlertInCount; p->iAlertOutCount = d->info.iAlertOutCount;
        p->iGPSCount = d->info.iGPSCount; p->iStorageCount = d->info.iStorageCount;
        memcpy(chans, d->ch, d->count * sizeof(PUOneChannelInfo)); chans += d->count * sizeof(PUOneChannelInfo);
    }
    return block;
}

/* The devices [first, first + n) */
static unsigned char *puBlock(int first, int n)
{
    int which[MAX_ITEMS];
    for (int i = 0; i < n; i++) which[i] = first + i;
    return puBlockOf(which, n, 0);
}

EXPORT int ManagedLayer_CuGetPuList(void *sdk, void *session, int userData)
{
    pthread_mutex_lock(&lock);
    int n = deviceCount;
    unsigned char *block = puBlock(0, n);
    pthread_mutex_unlock(&lock);
    Job *j = calloc(1, sizeof *j);
    j->kind = JOB_QUERY; j->session = session; j->sub = SUB_PU_LIST; j->userData = (void *)(intptr_t)userData;
    j->percent = 100; j->count = n; j->data = block; copy(j->target, serverId, 32);
    post(j);
    return 0;
}

/* One device's channels, as in the device list. */
EXPORT int ManagedLayer_CuGetPuChannelInfo(void *sdk, void *session, const char *puId)
{
    char id[32] = "";
    pthread_mutex_lock(&lock);
    Device *d = findDevice(puId);
    unsigned char *block = d ? puBlock(d - devices, 1) : NULL;
    if (d) copy(id, d->info.szID, 32);
    pthread_mutex_unlock(&lock);
    answerBlock(JOB_QUERY, session, SUB_PU_CHANNELINFO, id, 0, NULL, d ? 0 : RESULT_E_NOTFOUND, block, 1);
    return 0;
}

/* The channels sent keep their names, media directions and PTZ; the result carries the caller's buffer back. */
EXPORT int ManagedLayer_CuSetPuChannelInfo(void *sdk, void *session, PUChannelInfo *value)
{
    int ret = RESULT_E_NOTFOUND; char id[32] = "";
    pthread_mutex_lock(&lock);
    Device *d = value ? findDevice(value->szPUID) : NULL;
    if (d) {
        copy(id, d->info.szID, 32);
        for (int k = 0; k < value->iChannelCount && value->pChannel; k++) {
            PUOneChannelInfo *c = (PUOneChannelInfo *)value->pChannel + k;
            for (int i = 0; i < d->count; i++) if (d->ch[i].iChannelIndex == c->iChannelIndex) d->ch[i] = *c;
        }
        ret = 0;
    }
    pthread_mutex_unlock(&lock);
    answer(JOB_CONTROL, session, SUB_PU_CHANNELINFO, id, 0, value, ret, NULL, 0, 0);
    return 0;
}

/* The user-agent search (type 10): a page of the user agents on line whose user's id or name and whose
 * client id hold the filter's keywords (any case), with the total; the caller's user data comes back. */
static int searchUserAgents(void *session, const SearchRequest *request, void *userData)
{
    typedef struct { char szUserIDOrName[64], szDevIDOrName[64]; } UaFilter;
    typedef struct { char szUserID[32], szUserName[64], szDevID[32], szDevName[64]; } UaInfo;
    const UaFilter *f = (const UaFilter *)request->pData; char userKey[65], devKey[65];
    int first = request->stSearchInfo.iPosition, most = request->stSearchInfo.iCount, total = 0, n = 0;
    copy(userKey, f->szUserIDOrName, sizeof userKey); copy(devKey, f->szDevIDOrName, sizeof devKey);
    SearchResponse *resp = calloc(1, sizeof *resp + MAX_ITEMS * sizeof(UaInfo));
    UaInfo *out = (UaInfo *)(resp + 1);
    pthread_mutex_lock(&lock);
    for (int i = 0; i < sessionCount; i++) {
        Session *s = &sessions[i]; const char *name = userName(s->user);
        if (strncmp(s->client, "UA_", 3) || (devKey[0] && !strcasestr(s->client, devKey))) continue;
        if (userKey[0] && !strcasestr(s->user, userKey) && !strcasestr(name, userKey)) continue;
        if (total++ < first || (most > 0 && n >= most)) continue;
        copy(out[n].szUserID, s->user, 32); copy(out[n].szUserName, name, 64); copy(out[n++].szDevID, s->client, 32);
    }
    pthread_mutex_unlock(&lock);
    resp->stSearchInfo = request->stSearchInfo; resp->stSearchInfo.iCount = resp->iCount = n; resp->stSearchInfo.iTotalCount = total;
    resp->pData = out;
    answerBlock(JOB_QUERY, session, SUB_SEARCH_LIST, serverId, 0, userData, 0, resp, 1);
    return 0;
}

/* The device search (type 6): a page of the devices whose id or name holds the filter's keyword (any
 * case), of the status asked (0 all, 1 on line, 2 off line), those on line first, with the total; the
 * caller's user data comes back with it. Another search but the user agents' (type 10) is not supported. */
EXPORT int ManagedLayer_Search_PUListV2(void *sdk, void *session, const SearchRequest *request, void *userData)
{
    typedef struct { char szIDOrName[64], szGroupID[32]; int iOnlineStatus, iTimeBegin, iTimeEnd; } PuFilter;
    if (!request || !sessionValid(session)) return RESULT_E_NOTFOUND;
    if (request->stSearchInfo.iType == 10) return searchUserAgents(session, request, userData);
    if (request->stSearchInfo.iType != 6) { answer(JOB_QUERY, session, SUB_SEARCH_LIST, serverId, 0, userData, RESULT_E_UNSUPPORTED, NULL, 0, 0); return 0; }
    const PuFilter *f = (const PuFilter *)request->pData; char key[65];
    int first = request->stSearchInfo.iPosition, most = request->stSearchInfo.iCount, which[MAX_ITEMS], total = 0, n = 0;
    copy(key, f->szIDOrName, sizeof key);
    pthread_mutex_lock(&lock);
    for (int on = 1; on >= 0; on--) for (int i = 0; i < deviceCount; i++) {
        Device *d = &devices[i];
        if ((d->online != 0) != on || (f->iOnlineStatus == 1 && !d->online) || (f->iOnlineStatus == 2 && d->online)) continue;
        if (key[0] && !strcasestr(d->info.szID, key) && !strcasestr(d->info.szName, key)) continue;
        if (total++ < first || (most > 0 && n >= most)) continue;
        which[n++] = i;
    }
    SearchResponse *resp = (SearchResponse *)puBlockOf(which, n, sizeof(SearchResponse));
    pthread_mutex_unlock(&lock);
    resp->stSearchInfo = request->stSearchInfo; resp->stSearchInfo.iCount = resp->iCount = n; resp->stSearchInfo.iTotalCount = total;
    resp->pData = resp + 1;
    answerBlock(JOB_QUERY, session, SUB_SEARCH_LIST, serverId, 0, userData, 0, resp, 1);
    return 0;
}

EXPORT int ManagedLayer_CuGetOnlineUserList(void *sdk, void *session)
{
    UcfgUserOnline list[MAX_ITEMS];
    pthread_mutex_lock(&lock);
    int n = sessionCount;
    for (int i = 0; i < n; i++) {
        Session *s = &sessions[i]; struct tm tm; gmtime_r(&s->login, &tm);
        memset(&list[i], 0, sizeof list[i]);
        copy(list[i].sUserId, s->user, 32); copy(list[i].szUserName, s->user, 64); copy(list[i].szDevID, s->client, 32);
        copy(list[i].szAddr, s->addr, 128); list[i].iApplierID = s->applier; list[i].iStatus = 1;
        list[i].OnlineTime.iYear = tm.tm_year + 1900; list[i].OnlineTime.iMonth = tm.tm_mon + 1; list[i].OnlineTime.iDay = tm.tm_mday;
        list[i].OnlineTime.iHour = tm.tm_hour; list[i].OnlineTime.iMinute = tm.tm_min; list[i].OnlineTime.iSecond = tm.tm_sec;
    }
    pthread_mutex_unlock(&lock);
    answer(JOB_QUERY, session, SUB_USER_ONLINE, serverId, 0, NULL, 0, list, n, sizeof(UcfgUserOnline));
    return 0;
}

/* A device deleted while on line is still running: it logs on again a few seconds later and is
 * listed anew, which every session hears (the server lists the devices that log on). */
static void *logOnAgain(void *arg)
{
    Device *gone = arg; int back = 0;
    sleep(3);
    pthread_mutex_lock(&lock);
    if (!findDevice(gone->info.szID) && deviceCount < MAX_ITEMS) { devices[deviceCount] = *gone; devices[deviceCount++].online = 0; back = 1; }
    pthread_mutex_unlock(&lock);
    if (back) setDeviceOnline(gone->info.szID, 1);
    free(gone);
    return NULL;
}

EXPORT int ManagedLayer_CuDeletePu(void *sdk, void *session, const char *puId)
{
    int ret = RESULT_E_NOTFOUND; char id[32] = ""; Device *gone = NULL; pthread_t t;
    pthread_mutex_lock(&lock);
    Device *d = findDevice(puId);
    if (d) {
        copy(id, d->info.szID, 32); ret = 0;
        if (d->online && (gone = malloc(sizeof *gone))) *gone = *d;
        *d = devices[--deviceCount];
    }
    pthread_mutex_unlock(&lock);
    answer(JOB_CONTROL, session, SUB_PU_DELETE, id, 0, NULL, ret, NULL, 0, 0);
    if (gone) { if (pthread_create(&t, NULL, logOnAgain, gone) == 0) pthread_detach(t); else free(gone); }
    return 0;
}

/* A device going off or on line: every session hears its channels' status and the server's event. */
void setDeviceOnline(const char *puId, int online)
{
    char id[32] = ""; unsigned char *block = NULL;
    pthread_mutex_lock(&lock);
    Device *d = findDevice(puId);
    if (d && d->online != online) { d->online = online; copy(id, d->info.szID, 32); block = puBlock(d - devices, 1); logPuLogin(id, online); }
    pthread_mutex_unlock(&lock);
    if (!block) return;
    notifyAllBlock(SUB_PU_CHANNELINFO, id, block, 1);
    serverEvent(NULL, online ? 4101 : 4102, id, 0, id);
}

/* A device that is on answers: a shutdown takes it off line, a reboot too until it is back. */
static int powerOff(void *session, const char *puId, int sub, int off)
{
    int ret = RESULT_E_NOTFOUND; char id[32] = "";
    pthread_mutex_lock(&lock);
    Device *d = findDevice(puId);
    if (d) {
        copy(id, d->info.szID, 32);
        ret = d->online ? 0 : RESULT_E_PU_NOT_ONLINE;
    }
    pthread_mutex_unlock(&lock);
    answer(JOB_CONTROL, session, sub, id, 0, NULL, ret, NULL, 0, 0);
    if (!ret) { setDeviceOnline(id, 0); if (!off) rebootLater(id); }
    return 0;
}
EXPORT int ManagedLayer_CuRebootPu(void *sdk, void *session, const char *puId) { return powerOff(session, puId, SUB_PU_REBOOT, 0); }
EXPORT int ManagedLayer_CuShutdownPu(void *sdk, void *session, const char *puId) { return powerOff(session, puId, SUB_PU_SHUTDOWN, 1); }

/* The server's clock: the request's own time comes back with the server's (UTC). */
EXPORT int ManagedLayer_GetServerCurrentTime(void *sdk, void *session, WallTime *times)
{
    if (!times || !sessionValid(session)) return RESULT_E_NOTFOUND;
    WallTime answerTimes[2] = { times[0] };
    time_t now = time(NULL); struct tm tm; gmtime_r(&now, &tm);
    answerTimes[1].iYear = tm.tm_year + 1900; answerTimes[1].iMonth = tm.tm_mon + 1; answerTimes[1].iDay = tm.tm_mday;
    answerTimes[1].iHour = tm.tm_hour; answerTimes[1].iMinute = tm.tm_min; answerTimes[1].iSecond = tm.tm_sec;
    answer(JOB_QUERY, session, SUB_CMS_TIME, serverId, 0, NULL, 0, answerTimes, 1, sizeof answerTimes);
    return 0;
}

/* A device's clock: the server's (UTC) moved by what a set gave it. */
static void wallTime(time_t t, WallTime *w)
{
    struct tm tm; gmtime_r(&t, &tm);
    w->iYear = tm.tm_year + 1900; w->iMonth = tm.tm_mon + 1; w->iDay = tm.tm_mday; w->iHour = tm.tm_hour; w->iMinute = tm.tm_min; w->iSecond = tm.tm_sec;
}

EXPORT int ManagedLayer_CuGetPuDeviceTime(void *sdk, void *session, const char *puId, void *userData)
{
    WallTime now; char id[32] = "";
    pthread_mutex_lock(&lock);
    Device *d = findDevice(puId);
    if (d) { copy(id, d->info.szID, 32); wallTime(time(NULL) + d->clockOffset, &now); }
    pthread_mutex_unlock(&lock);
    answer(JOB_QUERY, session, 0x10002, id, 0, NULL, d ? 0 : RESULT_E_NOTFOUND, &now, d ? 1 : 0, sizeof now);
    return 0;
}

EXPORT int ManagedLayer_CuSetPuDeviceTime(void *sdk, void *session, const char *puId, WallTime *sent)
{
    if (!sent) return RESULT_E_NOTFOUND;
    char id[32] = "";
    pthread_mutex_lock(&lock);
    Device *d = findDevice(puId);
    if (d) {
        struct tm tm = { 0 };
        tm.tm_year = sent->iYear - 1900; tm.tm_mon = sent->iMonth - 1; tm.tm_mday = sent->iDay; tm.tm_hour = sent->iHour; tm.tm_min = sent->iMinute; tm.tm_sec = sent->iSecond;
        d->clockOffset = timegm(&tm) - time(NULL); copy(id, d->info.szID, 32);
    }
    pthread_mutex_unlock(&lock);
    answer(JOB_CONTROL, session, 0x10002, id, 0, sent, d ? 0 : RESULT_E_NOTFOUND, NULL, 0, 0);
    return 0;
}

/* A device's storage: as many SD cards as it has, each of 32 GB, formatted. */
EXPORT int ManagedLayer_CuGetPuStorageMedia(void *sdk, void *session, const char *puId, int index)
{
    typedef struct __attribute__((packed)) { char szMediaName[64], szFSName[32]; int iStorageMediaType, bFormated, iTotalSpace, iFreeSpace; } Media;
    Media media[MAX_CHANNELS]; char id[32] = ""; int n = 0;
    pthread_mutex_lock(&lock);
    Device *d = findDevice(puId);
    if (d) {
        copy(id, d->info.szID, 32);
        for (; n < d->info.iStorageCount && n < MAX_CHANNELS; n++) {
            memset(&media[n], 0, sizeof media[n]); snprintf(media[n].szMediaName, 64, "SD%d", n); copy(media[n].szFSName, "FAT32", 32); media[n].iStorageMediaType = 1; /* an SD card */
            media[n].bFormated = 1; media[n].iTotalSpace = media[n].iFreeSpace = 32768;
        }
    }
    pthread_mutex_unlock(&lock);
    answer(JOB_QUERY, session, 19, id, index, NULL, d ? 0 : RESULT_E_NOTFOUND, media, n, sizeof(Media));
    return 0;
}

/* ---- device settings: a set stores the struct it was sent, the next get returns it ---- */
static Config *findConfig(const char *pu, int sub, int index, int create, int size)
{
    for (int i = 0; i < configCount; i++)
        if (configs[i].sub == sub && configs[i].index == index && !strcmp(configs[i].pu, pu)) return &configs[i];
    if (!create || configCount >= MAX_CONFIGS) return NULL;
    Config *c = &configs[configCount++];
    copy(c->pu, pu, 32); c->sub = sub; c->index = index; c->size = size; c->count = 1; c->data = calloc(1, size);
    configDefaults(sub, c->data, size);
    if (sub == 0x10007) ptzBlank(c->data); /* a PTZ with no presets and no cruises yet */
    return c;
}

void *configData(const char *pu, int sub, int index, int size)
{
    Config *c = findConfig(pu, sub, index, 1, size);
    return c ? c->data : NULL;
}

int configGet(void *session, const char *puId, int sub, int index, int size, void *userData)
{
    pthread_mutex_lock(&lock);
    Device *d = findDevice(puId);
    Config *c = d && sub != SUB_PU_DEVICEINFO ? findConfig(d->info.szID, sub, index, 1, size) : NULL;
    if (!d || (sub != SUB_PU_DEVICEINFO && !c)) { pthread_mutex_unlock(&lock); answer(JOB_QUERY, session, sub, "", index, userData, RESULT_E_NOTFOUND, NULL, 0, 0); return 0; }
    char id[32]; copy(id, d->info.szID, 32);
    int count = c ? c->count : 1;
    unsigned char *data = malloc(count * size);
    memcpy(data, c ? (void *)c->data : (void *)&d->info, count * size);
    pthread_mutex_unlock(&lock);
    answerBlock(JOB_QUERY, session, sub, id, index, userData, 0, data, count);
    return 0;
}

/* count records of size bytes each (a list setting such as the peripherals) */
int configSetCount(void *session, const char *puId, int sub, int index, int size, int count, const void *value)
{
    int ret = RESULT_E_NOTFOUND; char id[32] = "";
    pthread_mutex_lock(&lock);
    Device *d = findDevice(puId);
    Config *c = d && value && sub != SUB_PU_DEVICEINFO && count > 0 ? findConfig(d->info.szID, sub, index, 1, size) : NULL;
    if (d && value && (sub == SUB_PU_DEVICEINFO || c)) {
        copy(id, d->info.szID, 32);
        if (sub == SUB_PU_DEVICEINFO) { /* the device's channels and ports stay its own */
            DeviceInfo v = *(const DeviceInfo *)value; copy(v.szID, id, 32);
            memcpy(&v.iWIFICount, &d->info.iWIFICount, (char *)(&v.iGPSCount + 1) - (char *)&v.iWIFICount); d->info = v;
        }
        else {
            if (c->count != count) { c->data = realloc(c->data, count * size); c->count = count; }
            unsigned char *data = c->data;
            memcpy(data, value, count * size);
        }
        ret = 0;
    }
    pthread_mutex_unlock(&lock);
    /* the result carries the caller's buffer back (and how many records it holds): its handler reads and frees it */
    answerSent(JOB_CONTROL, session, sub, id, index, (void *)value, ret, NULL, 0, count);
    return 0;
}

int configSet(void *session, const char *puId, int sub, int index, int size, const void *value)
{
    return configSetCount(session, puId, sub, index, size, 1, value);
}

/* The size of each struct this library shares with the C# declarations, so that a test can
 * compare the two layouts. */
EXPORT int ManagedLayer_SizeOf(const char *name)
{
    const struct { const char *name; int size; } sizes[] = {
        { "GARNEMEX_ServerParam", sizeof(ServerParam) }, { "GARNEMEX_SessionInfo", sizeof(SessionInfo) },
        { "GARNEMEX_Command", sizeof(Command) }, { "GARNEMEX_Event_SessionCmd", sizeof(EventSessionCmd) },
        { "GARNEMEX_NotifyMsgContent", sizeof(NotifyMsgContent) }, { "GARNEMEX_PUChannelInfo", sizeof(PUChannelInfo) },
        { "GARNEMEX_PUOneChannelInfo", sizeof(PUOneChannelInfo) }, { "GARNEMEX_PUCFG_DeviceInfo", sizeof(DeviceInfo) },
        { "GARNEMEX_UCFG_User", sizeof(UcfgUser) }, { "GARNEMEX_UCFG_UserGroup", sizeof(UcfgUserGroup) },
        { "GARNEMEX_UCFG_User_Online", sizeof(UcfgUserOnline) }, { "GARNEMEX_Event_Common", sizeof(EventCommon) },
        { "GARNEMEX_UCFG_UserInfo", sizeof(UcfgUserInfo) }, { "GARNEMEX_UCFG_UserGroupInfo", sizeof(UcfgUserGroupInfo) },
        { "GARNEMEX_UCFG_Resource", sizeof(UcfgResource) }, { "GARNEMEX_UCFG_ModPasswd", sizeof(UcfgModPasswd) },
        { "GARNEMEX_PUCFG_GroupItem", sizeof(GroupItem) }, { "GARNEMEX_PUCFG_GroupPU", sizeof(GroupPU) },
        { "GARNEMEX_PUCFG_GroupInfo", sizeof(GroupInfo) }, { "GARNEMEX_DialogTarget", sizeof(DialogTarget) },
        { "GARNEMEX_CMSCFG_WallTime", sizeof(CmsWallTime) }, { "GARNEMEX_Search_Request", sizeof(SearchRequest) },
        { "GARNEMEX_Search_Response", sizeof(SearchResponse) }, { "GARNEMEX_Search_CULoginLog", sizeof(CULoginLog) },
        { "GARNEMEX_Search_PULoginLog", sizeof(PULoginLog) }, { "GARNEMEX_Search_OperateLog", sizeof(OperateLog) },
        { "GARNEMEX_Search_DialogLog", sizeof(DialogLog) },
        { "GARNEMEX_NRUCFG_NRUItem", sizeof(ServerItem) }, { "GARNEMEX_VTDUCFG_VTDUItem", sizeof(ServerItem) },
        { "GARNEMEX_DECCFG_BaseInfo", sizeof(ServerItem) }, { "GARNEMEX_NRUCFG_StorageMedia", sizeof(NruDisk) },
        { "GARNEMEX_NRUCFG_NRUInfo", sizeof(NruInfo) }, { "GARNEMEX_NRUCFG_Storage_Schedule", sizeof(Schedule) },
        { "GARNEMEX_NRUCFG_Storage_PU", sizeof(StoragePU) }, { "GARNEMEX_NRUCFG_Storage_Channel", sizeof(StorageChannel) },
        { "GARNEMEX_VTDUCFG_VTDUInfo", sizeof(VtduInfo) }, { "GARNEMEX_DECCFG_DeviceInfo", sizeof(DecDeviceInfo) },
        { "GARNEMEX_DECCFG_DecoderParam", sizeof(DecoderParam) }, { "GARNEMEX_DECCFG_DataChanInfo", sizeof(DataChanInfo) },
        { "GARNEMEX_DECCFG_DisplayParam", sizeof(DisplayParam) }, { "GARNEMEX_CMSCFG_DialogInfo", sizeof(CmsDialogInfo) },
        { "GARNEMEX_CMSCFG_BWList", sizeof(BWList) }, { "GARNEMEX_CMSCFG_BWList_Item", sizeof(BWItem) },
        { "GARNEMEX_Event_LinkAction_Base", sizeof(LinkBase) }, { "GARNEMEX_Event_LinkAction", sizeof(LinkAction) },
        { "GARNEMEX_Region_Base", sizeof(RegionBase) }, { "GARNEMEX_Region_Info", sizeof(RegionInfo) },
        { "GARNEMEX_Path_Coord", sizeof(Coord) }, { "GARNEMEX_Path_Base", offsetof(PathEntry, iCoordCount) },
        { "GARNEMEX_Route_Path", sizeof(RoutePath) }, { "GARNEMEX_Route_Plan", sizeof(RoutePlan) },
        { "GARNEMEX_Event_Action", sizeof(EventAction) }, { "GARNEMEX_Conf_BaseInfo", sizeof(ConfBase) },
        { "GARNEMEX_Conf_Participator_Info", sizeof(Participator) }, { "GARNEMEX_IM_Msg", sizeof(ImMsg) }, { "GARNEMEX_Event_Source", 343 },
        { "GARNEMEX_Event_Action_PURecord", actionSize(1) }, { "GARNEMEX_Event_Action_AlertOut", actionSize(2) },
        { "GARNEMEX_Event_Action_Snapshot", actionSize(3) }, { "GARNEMEX_Event_Action_PTZ", actionSize(4) },
        { "GARNEMEX_Event_Action_AudioOut", actionSize(5) }, { "GARNEMEX_Event_Action_SMS", actionSize(6) },
        { "GARNEMEX_Event_Action_Email", actionSize(7) }, { "GARNEMEX_Event_Action_ShowMsg", actionSize(8) },
        { "GARNEMEX_Event_Action_EventRecord", actionSize(9) }, { "GARNEMEX_Event_Action_OpenDialog", actionSize(10) },
    };
    for (size_t i = 0; i < sizeof sizes / sizeof sizes[0]; i++) if (!strcmp(sizes[i].name, name)) return sizes[i].size;
    return -1;
}
