/* Stand-in for ManagedLayer.dll (see server.c): a remote play of a recording (records.c opens it)
 * and the controls of a media dialog. No media flows: a play of a file found reports its open
 * (event 1) and then, from its own thread, the position it has reached (the render event's
 * time stamp, microseconds since 1970 UTC) every 200 ms at its speed (in hundredths: 25 to 800)
 * until paused; a step moves it one frame (40 ms); a jump moves it to an offset from the file's
 * start (ms); at the file's end it reports the dialog's end (event 3). A play of another file
 * reports a failed open. A snapshot of a play or a live dialog writes a blank image (a BMP,
 * whatever the name) at the path given; saving a play (a storage path) writes the stream's bytes
 * (1 Mbit/s) as it advances into a file of the recording's name in that folder, until a save with
 * an empty path or the close; a live dialog's storage path is its local recording (dialogs.c).
 * Paths come as byte arrays with no terminator: the length the runtime keeps before them bounds them. */
#define _GNU_SOURCE
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <time.h>
#include <unistd.h>
#include "ManagedLayer.h"

#define TICK_MS 200
#define FRAME_MS 40
#define BYTES_PER_MS 125 /* 1 Mbit/s */

typedef void (*PlayEvent)(void *dialog, int eventCode, int errorCode, int mediaDir);
typedef void (*RenderEvent)(void *dialog, int mediaType, int64_t pts);
typedef struct Play {
    void *dialog; PlayEvent onEvent; RenderEvent onRender;
    int64_t begin, length, at; /* file start (s), length and position (ms) */
    int speed, paused, closed, reported; char name[256]; FILE *save; struct Play *next;
} Play;

static pthread_mutex_t playLock = PTHREAD_MUTEX_INITIALIZER;
static Play *plays;

static Play *findPlay(void *dialog)
{
    for (Play *p = plays; p; p = p->next) if (p->dialog == dialog && !p->closed) return p;
    return NULL;
}

/* moves the play on by ms of its stream (lock held): the bytes saved, the position to report */
static void advance(Play *p, int64_t ms)
{
    if (ms > p->length - p->at) ms = p->length - p->at;
    if (ms <= 0) return;
    p->at += ms;
    if (p->save) for (int64_t i = 0; i < ms * BYTES_PER_MS; i++) fputc(0, p->save);
    p->reported = 0;
}

static void *run(void *arg)
{
    Play *p = arg;
    usleep(20000);
    p->onEvent(p->dialog, 1, 0, 2); /* open, video */
    for (;;) {
        pthread_mutex_lock(&playLock);
        if (p->closed) break;
        if (!p->paused) advance(p, TICK_MS * p->speed / 100);
        int64_t pts = (p->begin * 1000 + p->at) * 1000;
        int report = !p->reported, ended = p->at >= p->length;
        p->reported = 1;
        pthread_mutex_unlock(&playLock);
        if (report && p->onRender) p->onRender(p->dialog, 2, pts);
        if (ended) { p->onEvent(p->dialog, 3, 0, 2); pthread_mutex_lock(&playLock); p->closed = 1; break; }
        usleep(TICK_MS * 1000);
    }
    if (p->save) fclose(p->save);
    Play **at = &plays;
    while (*at != p) at = &(*at)->next;
    *at = p->next;
    pthread_mutex_unlock(&playLock);
    free(p);
    return NULL;
}

static void *failed(void *arg)
{
    Play *p = arg;
    usleep(20000);
    p->onEvent(p->dialog, 1, RESULT_E_NOTFOUND, 2);
    free(p);
    return NULL;
}

int playStart(void *dialog, const void *found, int offset, void *onEvent, void *onRender)
{
    const FileRecord *f = found;
    if (!onEvent) return 0;
    Play *p = calloc(1, sizeof *p); pthread_t t;
    p->dialog = dialog; p->onEvent = (PlayEvent)onEvent; p->onRender = (RenderEvent)onRender; p->speed = 100;
    if (!f) { if (pthread_create(&t, NULL, failed, p) == 0) pthread_detach(t); else free(p); return 0; }
    p->begin = f->iTimeBegin; p->length = (f->iTimeEnd - f->iTimeBegin) * 1000;
    p->at = offset > 0 ? (offset * 1000LL < p->length ? offset * 1000LL : p->length) : 0;
    const char *slash = strrchr(f->szFilePath, '/');
    copy(p->name, slash ? slash + 1 : f->szFilePath, sizeof p->name);
    pthread_mutex_lock(&playLock);
    p->next = plays; plays = p;
    if (pthread_create(&t, NULL, run, p) == 0) pthread_detach(t); else { plays = p->next; free(p); }
    pthread_mutex_unlock(&playLock);
    return 0;
}

int playClose(void *dialog)
{
    pthread_mutex_lock(&playLock);
    Play *p = findPlay(dialog);
    if (p) p->closed = 1;
    pthread_mutex_unlock(&playLock);
    return p ? 0 : RESULT_E_NOTFOUND;
}

/* a control of a play: its result */
static int control(void *dialog, int paused, int64_t step, int64_t jump, int speed)
{
    pthread_mutex_lock(&playLock);
    Play *p = findPlay(dialog);
    if (p) {
        if (paused >= 0) p->paused = paused;
        if (step) { p->paused = 1; advance(p, step); }
        if (jump >= 0) { p->at = jump < p->length ? jump : p->length; p->reported = 0; }
        if (speed) p->speed = speed;
    }
    pthread_mutex_unlock(&playLock);
    return p ? 0 : RESULT_E_NOTFOUND;
}

EXPORT int ManagedLayer_CuDialogPause(void *sdk, void *dialog) { return control(dialog, 1, 0, -1, 0); }
EXPORT int ManagedLayer_CuDialogResume(void *sdk, void *dialog) { return control(dialog, 0, 0, -1, 0); }
EXPORT int ManagedLayer_CuDialogStep(void *sdk, void *dialog) { return control(dialog, -1, FRAME_MS, -1, 0); }
EXPORT int ManagedLayer_CuDialogJump(void *sdk, void *dialog, int ms) { return ms < 0 ? RESULT_E_FAILED : control(dialog, -1, 0, ms, 0); }
EXPORT int ManagedLayer_CuDialogChangeSpeed(void *sdk, void *dialog, int speed) { return speed < 25 || speed > 800 ? RESULT_E_FAILED : control(dialog, -1, 0, -1, speed); }

/* a Windows path as the callers build it: backslashes are folders */
static void unixPath(const char *raw, char *path, size_t n)
{
    uintptr_t kept = ((const uintptr_t *)raw)[-1];
    copy(path, raw, kept < n ? kept + 1 : n);
    for (char *c = path; *c; c++) if (*c == '\\') *c = '/';
}

static void put32(FILE *f, int v) { for (int i = 0; i < 4; i++) fputc((v >> (8 * i)) & 255, f); }

EXPORT int ManagedLayer_CuSnapshot(void *sdk, void *dialog, const char *file, int quality)
{
    char path[1024];
    if (!file) return RESULT_E_FAILED;
    unixPath(file, path, sizeof path);
    FILE *f = fopen(path, "wb");
    if (!f) return RESULT_E_FAILED;
    const int w = 64, h = 36, row = w * 3;
    fputs("BM", f); put32(f, 54 + row * h); put32(f, 0); put32(f, 54);
    put32(f, 40); put32(f, w); put32(f, h); fputc(1, f); fputc(0, f); fputc(24, f); fputc(0, f);
    put32(f, 0); put32(f, row * h); put32(f, 2835); put32(f, 2835); put32(f, 0); put32(f, 0);
    for (int i = 0; i < row * h; i++) fputc(0, f);
    fclose(f);
    return 0;
}

/* A remote play saves into the folder; a live dialog records into it (dialogs.c). */
EXPORT int ManagedLayer_CuSetRecordStorageParam(void *sdk, void *dialog, const char *folder, int maxFileSeconds)
{
    char path[1024] = "";
    int ret = 0;
    if (folder) unixPath(folder, path, sizeof path);
    pthread_mutex_lock(&playLock);
    Play *p = findPlay(dialog);
    if (!p) { pthread_mutex_unlock(&playLock); return dialogRecord(dialog, path); }
    if (p->save) { fclose(p->save); p->save = NULL; }
    if (path[0]) {
        for (char *c = path + 1; ; c++) if (*c == '/' || !*c) { char end = *c; *c = 0; mkdir(path, 0777); if (!(*c = end)) break; }
        size_t len = strlen(path);
        snprintf(path + len, sizeof path - len, "/%s", p->name);
        if (!(p->save = fopen(path, "wb"))) ret = RESULT_E_FAILED;
    }
    pthread_mutex_unlock(&playLock);
    return ret;
}
