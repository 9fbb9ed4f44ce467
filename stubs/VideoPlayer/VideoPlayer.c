/*
 * Stand-in for VideoPlayer.dll, the media engine (decoder and renderer) of the player (003) and of the
 * monitor's voice messages (002). It is NOT the real library: it decodes and draws nothing. Written from
 * the callers (SmartMediaPlayer.VideoPlayerManagedLayer, EvneTra.APIPlayer), it keeps the engine's
 * state and reports through the registered callbacks the way the C# code expects:
 *   - open: a file that exists opens; it stands as a stream of nominal bit rate (BYTES_PER_SEC), so its
 *     duration comes from its size, 640x360 for a video file; a missing file fails. The result comes as
 *     PLAY_EVENT_OPEN with an <EventOpen> XML, then PLAY_EVENT_PIX_CHANGE.
 *   - play/pause/jump/jumpTs/step/speed/volume/set_muted keep their state; while playing, a thread moves
 *     the position (times speed) and reports PLAY_EVENT_PLAY <EventPlay><PTS> (microseconds), and
 *     PLAY_EVENT_EOF at the end.
 *   - snapshot writes a blank image (a BMP, whatever the name) at the path given, then PLAY_EVENT_Snapshot.
 *   - convertformat copies the file, reporting progress; open_wave reads the file's bytes as 16-bit
 *     stereo samples (after a RIFF header if any) and describes them in JSON.
 *   - mp_jpg_cryption leaves the data as it is: encrypted snapshot images are not decoded.
 *   - AAC: open_aac/close_aac report play/close/EOF; aac_record_* create an empty file (no microphone).
 * File names come as C# byte[] (UTF-8), some without a terminating 0: a name ends at the array's length
 * (see arg_name). Paths may come with backslashes; they are read with '/'. Ini files: see IniFile.c. unistd.h and
 * fcntl.h stay out: the exports open/close/pause take the engine's signatures, not libc's.
 */
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/stat.h>
#include <time.h>

enum { EV_OPEN = 0, EV_PLAY = 1, EV_CLOSE = 2, EV_MSG = 3, EV_EOF = 4, EV_SNAPSHOT = 5, EV_PIX_CHANGE = 6 };
enum { AAC_PLAY = 1, AAC_CLOSE = 2, AAC_EOF = 3 };
#define BYTES_PER_SEC 125000LL /* nominal 1 Mbit/s */
#define TICK_US 250000LL

typedef void (*library_event)(int e, const char *xml);
typedef void (*wave_open_callback)(const char *json, int len);
typedef void (*convert_progress)(const char *filename, int len, int64_t curr, int64_t total);
typedef void (*aac_event)(int e, const char *str);

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static pthread_t worker;
static int running, opened, playing;
static library_event on_event;
static int64_t duration_us, pos_us;
static double volume_level = 0.5, speed_rate = 1.0;
static int muted;

/* the path as given, with '\' read as '/' (malloc'd) */
char *vp_path(const char *p)
{
    char *s = strdup(p ? p : "");
    for (char *c = s; *c; c++)
        if (*c == '\\') *c = '/';
    return s;
}

/* a file name passed as a C# byte[]: the array is passed pinned, and both Mono and .NET keep its length
 * in the 8 bytes before the data, so a name ends there when the caller left out the 0 */
static char *arg_name(const char *p)
{
    return p ? strndup(p, *(const uint32_t *)(p - 8)) : strdup("");
}

static char *arg_path(const char *p)
{
    char *name = arg_name(p), *path = vp_path(name);
    free(name);
    return path;
}

static int64_t file_size(const char *arg)
{
    struct stat st;
    char *p = arg_path(arg);
    int r = stat(p, &st);
    free(p);
    return r == 0 && S_ISREG(st.st_mode) ? (int64_t)st.st_size : -1;
}

static int has_ext(const char *name, const char *ext)
{
    size_t n = strlen(name), e = strlen(ext);
    return n >= e && strcasecmp(name + n - e, ext) == 0;
}

static void report(int e, const char *xml)
{
    library_event cb = on_event;
    if (cb) cb(e, xml);
}

static void report_play(int64_t pts)
{
    char xml[128];
    snprintf(xml, sizeof xml, "<EventPlay><PTS>%lld</PTS></EventPlay>", (long long)pts);
    report(EV_PLAY, xml);
}

static void *play_thread(void *arg)
{
    (void)arg;
    while (1) {
        struct timespec ts = {0, TICK_US * 1000};
        nanosleep(&ts, NULL);
        pthread_mutex_lock(&lock);
        if (!running) { pthread_mutex_unlock(&lock); break; }
        int tick = opened && playing, eof = 0;
        int64_t pts = 0;
        if (tick) {
            pos_us += (int64_t)(TICK_US * speed_rate);
            if (pos_us >= duration_us) { pos_us = duration_us; playing = 0; eof = 1; }
            pts = pos_us;
        }
        pthread_mutex_unlock(&lock);
        if (tick) report_play(pts);
        if (eof) report(EV_EOF, "");
    }
    return NULL;
}

int init(library_event e)
{
    pthread_mutex_lock(&lock);
    on_event = e;
    int start = !running;
    running = 1;
    pthread_mutex_unlock(&lock);
    if (start && pthread_create(&worker, NULL, play_thread, NULL) != 0) { running = 0; return -1; }
    return 0;
}

int deinit(void)
{
    pthread_mutex_lock(&lock);
    int was = running;
    running = opened = playing = 0;
    pthread_mutex_unlock(&lock);
    if (was) pthread_join(worker, NULL);
    on_event = NULL;
    return 0;
}

int open(const char *filename, void *hwnd)
{
    (void)hwnd;
    int64_t size = file_size(filename);
    char xml[512];
    pthread_mutex_lock(&lock);
    playing = 0;
    pos_us = 0;
    opened = size >= 0;
    char *name = arg_name(filename);
    int video = opened && !has_ext(name, ".aac") && !has_ext(name, ".wav");
    free(name);
    int64_t sec = size / BYTES_PER_SEC + 1;
    duration_us = opened ? sec * 1000000 : 0;
    pthread_mutex_unlock(&lock);
    snprintf(xml, sizeof xml,
             "<EventOpen><IsSuccess>%d</IsSuccess><Duration>%lld</Duration><IsVideoStream>%s</IsVideoStream>"
             "<VideoWidth>%d</VideoWidth><VideoHeight>%d</VideoHeight><VideoFormat>%s</VideoFormat>"
             "<AudioFormat>%s</AudioFormat></EventOpen>",
             opened ? 0 : -1, opened ? (long long)sec : 0LL, video ? "true" : "false", video ? 640 : 0,
             video ? 360 : 0, video ? "unknown" : "", opened ? "unknown" : "");
    report(EV_OPEN, xml);
    if (!opened) return -1;
    if (video) report(EV_PIX_CHANGE, "<EventPixChange><Width>640</Width><Height>360</Height></EventPixChange>");
    return 0;
}

int close(void)
{
    pthread_mutex_lock(&lock);
    opened = playing = 0;
    pos_us = duration_us = 0;
    pthread_mutex_unlock(&lock);
    return 0;
}

static int set_playing(int on)
{
    pthread_mutex_lock(&lock);
    int ok = opened;
    if (ok) playing = on;
    pthread_mutex_unlock(&lock);
    return ok ? 0 : -1;
}

int play(void) { return set_playing(1); }
int pause(void) { return set_playing(0); }

static int seek_to(int64_t us)
{
    pthread_mutex_lock(&lock);
    int ok = opened;
    if (ok) pos_us = us < 0 ? 0 : us > duration_us ? duration_us : us;
    int64_t pts = pos_us;
    pthread_mutex_unlock(&lock);
    if (!ok) return -1;
    report_play(pts);
    return 0;
}

int jump(double percent)
{
    if (percent < 0 || percent > 1) return -1;
    return seek_to((int64_t)(percent * duration_us));
}

int jumpTs(long long pts) { return seek_to(pts); }

int step(void)
{
    if (set_playing(0) != 0) return -1;
    return seek_to(pos_us + 40000); /* one frame at 25 fps */
}

int volume(double percent)
{
    volume_level = percent;
    return 0;
}

double get_volume(void) { return volume_level; }
int set_volume(double percent) { return volume(percent); }

int set_muted(int m)
{
    muted = m != 0;
    return 0;
}

int speed(double rate)
{
    if (rate <= 0) return -1;
    speed_rate = rate;
    return 0;
}

int update_display(void) { return opened ? 0 : -1; }

/* creates the folders above a file path (already with '/') */
void vp_make_parents(char *path)
{
    for (char *c = path + 1; *c; c++) {
        if (*c != '/') continue;
        *c = 0;
        mkdir(path, 0755);
        *c = '/';
    }
}

static void put16(FILE *f, int v) { fputc(v & 255, f); fputc((v >> 8) & 255, f); }
static void put32(FILE *f, int v) { put16(f, v & 0xffff); put16(f, (v >> 16) & 0xffff); }

int snapshot(const char *filename, int quality)
{
    (void)quality;
    if (!opened || !filename) return -1;
    const int w = 64, h = 36, row = w * 3;
    char *path = arg_path(filename), *name = arg_name(filename);
    vp_make_parents(path);
    FILE *f = fopen(path, "wb");
    free(path);
    if (!f) { free(name); return -1; }
    fputs("BM", f);
    put32(f, 54 + row * h); put32(f, 0); put32(f, 54);
    put32(f, 40); put32(f, w); put32(f, h); put16(f, 1); put16(f, 24);
    put32(f, 0); put32(f, row * h); put32(f, 2835); put32(f, 2835); put32(f, 0); put32(f, 0);
    for (int i = 0; i < row * h; i++) fputc(0, f);
    fclose(f);
    report(EV_SNAPSHOT, name);
    free(name);
    return 0;
}

int convertformat(const char *input, const char *output, int only_get_wav, convert_progress progress)
{
    (void)only_get_wav;
    int64_t total = file_size(input);
    if (total < 0 || !output) return -1;
    char *in_path = arg_path(input), *out_path = arg_path(output), *out_name = arg_name(output);
    FILE *in = fopen(in_path, "rb"), *out = fopen(out_path, "wb");
    free(in_path);
    free(out_path);
    if (!in || !out) {
        if (in) fclose(in);
        if (out) fclose(out);
        free(out_name);
        return -1;
    }
    char buf[65536];
    int64_t curr = 0;
    size_t n;
    while ((n = fread(buf, 1, sizeof buf, in)) > 0) {
        fwrite(buf, 1, n, out);
        curr += n;
        if (progress) progress(out_name, (int)strlen(out_name), curr, total);
    }
    fclose(in);
    fclose(out);
    if (progress && total == 0) progress(out_name, (int)strlen(out_name), 0, 0);
    free(out_name);
    return 0;
}

/* ---- waveform: the file's bytes as 16-bit little-endian stereo samples ---- */
static int16_t *wave_data;
static int64_t wave_frames;

int open_wave(const char *filename, wave_open_callback cb)
{
    free(wave_data);
    wave_data = NULL;
    wave_frames = 0;
    if (!filename) return 0;
    char json[512];
    char *path = arg_path(filename);
    FILE *f = fopen(path, "rb");
    free(path);
    if (!f) {
        snprintf(json, sizeof json, "{\"method\":3}");
        if (cb) cb(json, (int)strlen(json));
        return -1;
    }
    fseek(f, 0, SEEK_END);
    long size = ftell(f);
    char head[4] = {0};
    fseek(f, 0, SEEK_SET);
    long skip = fread(head, 1, 4, f) == 4 && memcmp(head, "RIFF", 4) == 0 ? 44 : 0;
    if (size < skip) skip = size;
    wave_frames = (size - skip) / 4;
    wave_data = malloc((size_t)wave_frames * 4 + 4);
    fseek(f, skip, SEEK_SET);
    wave_frames = wave_data ? (int64_t)fread(wave_data, 4, (size_t)wave_frames, f) : 0;
    fclose(f);
    const int rate = 44100;
    snprintf(json, sizeof json,
             "{\"method\":0,\"channel_count\":2,\"channel_1_sample_count\":%lld,\"channel_2_sample_count\":%lld,"
             "\"create_time\":0,\"duration\":%lld,\"start_pts\":0,\"end_pts\":%lld,\"codec_id\":0,"
             "\"sample_rate\":%d,\"sample_format\":1,\"process\":%lld}",
             (long long)wave_frames, (long long)wave_frames, (long long)(wave_frames / rate),
             (long long)(wave_frames * 1000000 / rate), rate, (long long)(wave_frames / rate));
    if (cb) cb(json, (int)strlen(json));
    return 0;
}

int get_wave_layer_info(int channel_index, int layer, int64_t *start_pos, int64_t *count)
{
    (void)layer;
    if (!wave_data || channel_index < 1 || channel_index > 2) return -1;
    *start_pos = 0;
    *count = wave_frames;
    return 0;
}

int get_wave_data_16(int channel_index, uint64_t count, int64_t start_pos, int64_t end_pos, int16_t *wave,
                     int64_t *wave_cont)
{
    if (!wave_data || channel_index < 1 || channel_index > 2 || !wave || !wave_cont) return -1;
    if (start_pos < 0) start_pos = 0;
    if (end_pos > wave_frames) end_pos = wave_frames;
    int64_t n = (int64_t)count, span = end_pos - start_pos;
    if (n > *wave_cont) n = *wave_cont;
    if (n > span) n = span;
    if (n < 0) n = 0;
    for (int64_t i = 0; i < n; i++)
        wave[i] = wave_data[(start_pos + i * span / n) * 2 + channel_index - 1];
    *wave_cont = n;
    return 0;
}

void mp_jpg_cryption(void *frame, int frame_length, char is_encryption)
{
    (void)frame; (void)frame_length; (void)is_encryption; /* encrypted images stay as they are */
}

/* ---- AAC voice messages (002) ---- */
static aac_event on_aac;
static int aac_open;
static FILE *aac_record;

int init_aac(aac_event cb)
{
    on_aac = cb;
    return 0;
}

int open_aac(const char *filename, void *userdata)
{
    (void)userdata;
    if (file_size(filename) < 0) return -1;
    char *name = arg_name(filename);
    aac_open = 1;
    if (on_aac) on_aac(AAC_PLAY, name);
    aac_open = 0; /* nothing to decode: the message ends at once */
    if (on_aac) on_aac(AAC_EOF, name);
    free(name);
    return 0;
}

int close_aac(void)
{
    if (aac_open && on_aac) on_aac(AAC_CLOSE, "");
    aac_open = 0;
    return 0;
}

int aac_record_start(const char *filename)
{
    if (aac_record || !filename) return -1;
    char *path = arg_path(filename);
    vp_make_parents(path);
    aac_record = fopen(path, "wb");
    free(path);
    return aac_record ? 0 : -1;
}

int aac_record_stop(void)
{
    if (!aac_record) return -1;
    fclose(aac_record);
    aac_record = NULL;
    return 0;
}
