/* Stand-in for ManagedLayer.dll (see server.c): the device settings each get/set pair of the
 * callers reads and writes, kept per device, submethod and channel index. The encoder channel is
 * kept whole with its streams and their time slices. */
#include <stddef.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include "ManagedLayer.h"

int configGet(void *session, const char *puId, int sub, int index, int size, void *userData);
int configSet(void *session, const char *puId, int sub, int index, int size, const void *value);
int configSetCount(void *session, const char *puId, int sub, int index, int size, int count, const void *value);
int formatStorage(void *session, const char *puId, int index, const void *value);

EXPORT int ManagedLayer_CuGetPuDeviceInfo(void *sdk, void *session, const char *puId, int userData) { return configGet(session, puId, 0x10000, 0, 592, (void *)(intptr_t)userData); }
EXPORT int ManagedLayer_CuSetPuDeviceInfo(void *sdk, void *session, const char *puId, const void *value) { return configSet(session, puId, 0x10000, 0, 592, value); }
EXPORT int ManagedLayer_CuGetPuEthernet(void *sdk, void *session, const char *puId) { return configGet(session, puId, 0x10004, 0, 224, NULL); }
EXPORT int ManagedLayer_CuSetPuEthernet(void *sdk, void *session, const char *puId, const void *value) { return configSet(session, puId, 0x10004, 0, 224, value); }
EXPORT int ManagedLayer_CuGetPuWifi(void *sdk, void *session, const char *puId) { return configGet(session, puId, 0x10005, 0, 492, NULL); }
EXPORT int ManagedLayer_CuSetPuWifi(void *sdk, void *session, const char *puId, const void *value) { return configSet(session, puId, 0x10005, 0, 492, value); }
EXPORT int ManagedLayer_CuGetPuPtzAttr(void *sdk, void *session, const char *puId, int index) { return configGet(session, puId, 0x10007, index, 18720, NULL); }
EXPORT int ManagedLayer_CuSetPuPtzAttr(void *sdk, void *session, const char *puId, int index, const void *value) { return configSet(session, puId, 0x10007, index, 18720, value); }
EXPORT int ManagedLayer_CuGetPuVideoIn(void *sdk, void *session, const char *puId, int index) { return configGet(session, puId, 0x10009, index, 1394, NULL); }
EXPORT int ManagedLayer_CuSetPuVideoIn(void *sdk, void *session, const char *puId, int index, const void *value) { return configSet(session, puId, 0x10009, index, 1394, value); }
EXPORT int ManagedLayer_CuGetPuAudioIn(void *sdk, void *session, const char *puId, int index) { return configGet(session, puId, 0x1000A, index, 184, NULL); }
EXPORT int ManagedLayer_CuSetPuAudioIn(void *sdk, void *session, const char *puId, int index, const void *value) { return configSet(session, puId, 0x1000A, index, 184, value); }
EXPORT int ManagedLayer_CuGetPuAudioOut(void *sdk, void *session, const char *puId, int index) { return configGet(session, puId, 0x1000B, index, 56, NULL); }
EXPORT int ManagedLayer_CuSetPuAudioOut(void *sdk, void *session, const char *puId, int index, const void *value) { return configSet(session, puId, 0x1000B, index, 56, value); }
EXPORT int ManagedLayer_CuGetPuAlertIn(void *sdk, void *session, const char *puId, int index, int userData) { return configGet(session, puId, 0x1000C, index, 12, (void *)(intptr_t)userData); }
EXPORT int ManagedLayer_CuSetPuAlertIn(void *sdk, void *session, const char *puId, int index, const void *value) { return configSet(session, puId, 0x1000C, index, 12, value); }
EXPORT int ManagedLayer_CuGetPuSerialPort(void *sdk, void *session, const char *puId, int index) { return configGet(session, puId, 0x1000E, index, 28, NULL); }
EXPORT int ManagedLayer_CuSetPuSerialPort(void *sdk, void *session, const char *puId, int index, const void *value) { return configSet(session, puId, 0x1000E, index, 28, value); }
EXPORT int ManagedLayer_CuGetPuAlertOut(void *sdk, void *session, const char *puId, int index) { return configGet(session, puId, 0x1000D, index, 196, NULL); }
EXPORT int ManagedLayer_CuSetPuAlertOut(void *sdk, void *session, const char *puId, int index, const void *value) { return configSet(session, puId, 0x1000D, index, 196, value); }
EXPORT int ManagedLayer_CuGetPuServerInfo(void *sdk, void *session, const char *puId) { return configGet(session, puId, 0x10003, 0, 1444, NULL); }
EXPORT int ManagedLayer_CuSetPuServerInfo(void *sdk, void *session, const char *puId, const void *value) { return configSet(session, puId, 0x10003, 0, 1444, value); }
EXPORT int ManagedLayer_CuGetPuGpsParam(void *sdk, void *session, const char *puId, int index) { return configGet(session, puId, 0x1000F, index, 81, NULL); }
EXPORT int ManagedLayer_CuSetPuGpsParam(void *sdk, void *session, const char *puId, int index, const void *value) { return configSet(session, puId, 0x1000F, index, 81, value); }
EXPORT int ManagedLayer_CuGetPuGpsInfo(void *sdk, void *session, const char *puId, int index) { return configGet(session, puId, 0x12, index, 59, NULL); }
EXPORT int ManagedLayer_CuGetPuGpsSpeedLimit(void *sdk, void *session, const char *puId, int index) { return configGet(session, puId, 0x10016, index, 40, NULL); }
EXPORT int ManagedLayer_CuSetPuGpsSpeedLimit(void *sdk, void *session, const char *puId, int index, const void *value) { return configSet(session, puId, 0x10016, index, 40, value); }
EXPORT int ManagedLayer_CuGetPuStorageSchedule(void *sdk, void *session, const char *puId, int index) { return configGet(session, puId, 0x10010, index, 522, NULL); }
EXPORT int ManagedLayer_CuSetPuStorageSchedule(void *sdk, void *session, const char *puId, int index, const void *value) { return configSet(session, puId, 0x10010, index, 522, value); }
EXPORT int ManagedLayer_CuGetPuStorageRule(void *sdk, void *session, const char *puId, int index) { return configGet(session, puId, 0x10011, index, 28, NULL); }
EXPORT int ManagedLayer_CuSetPuStorageRule(void *sdk, void *session, const char *puId, int index, const void *value) { return configSet(session, puId, 0x10011, index, 28, value); }
EXPORT int ManagedLayer_CuGetPuStorageFormat(void *sdk, void *session, const char *puId, int index) { return configGet(session, puId, 0x10012, index, 8, NULL); }
EXPORT int ManagedLayer_CuSetPuStorageFormat(void *sdk, void *session, const char *puId, int index, const void *value) { return formatStorage(session, puId, index, value); }
EXPORT int ManagedLayer_CuGetPuOnlineControl(void *sdk, void *session, const char *puId) { return configGet(session, puId, 0x10013, 0, 1572, NULL); }
EXPORT int ManagedLayer_CuSetPuOnlineControl(void *sdk, void *session, const char *puId, const void *value) { return configSet(session, puId, 0x10013, 0, 1572, value); }
EXPORT int ManagedLayer_CuGetPuSnapshotParam(void *sdk, void *session, const char *puId, int index) { return configGet(session, puId, 0x10014, index, 100, NULL); }
EXPORT int ManagedLayer_CuSetPuSnapshotParam(void *sdk, void *session, const char *puId, int index, const void *value, void * extra2) { return configSet(session, puId, 0x10014, index, 100, value); }
EXPORT int ManagedLayer_CuGetPuPowerInfo(void *sdk, void *session, const char *puId) { return configGet(session, puId, 0x10015, 0, 300, NULL); }
EXPORT int ManagedLayer_CuSetPuPowerInfo(void *sdk, void *session, const char *puId, const void *value) { return configSet(session, puId, 0x10015, 0, 300, value); }
EXPORT int ManagedLayer_CuGetPuCarInfo(void *sdk, void *session, const char *puId) { return configGet(session, puId, 0x10017, 0, 1840, NULL); }
EXPORT int ManagedLayer_CuSetPuCarInfo(void *sdk, void *session, const char *puId, const void *value) { return configSet(session, puId, 0x10017, 0, 1840, value); }
EXPORT int ManagedLayer_CuGetPuImageExposure(void *sdk, void *session, const char *puId, int index) { return configGet(session, puId, 0x10019, index, 48, NULL); }
EXPORT int ManagedLayer_CuSetPuImageExposure(void *sdk, void *session, const char *puId, int index, const void *value) { return configSet(session, puId, 0x10019, index, 48, value); }
EXPORT int ManagedLayer_CuGetPuZFYInfo(void *sdk, void *session, const char *puId) { return configGet(session, puId, 0x1001A, 0, 740, NULL); }
EXPORT int ManagedLayer_CuSetPuZFYInfo(void *sdk, void *session, const char *puId, const void *value) { return configSet(session, puId, 0x1001A, 0, 740, value); }
EXPORT int ManagedLayer_CuGetPuMiscHardwareInfo(void *sdk, void *session, const char *puId) { return configGet(session, puId, 0x1001B, 0, 260, NULL); }
EXPORT int ManagedLayer_CuSetPuMiscHardwareInfo(void *sdk, void *session, const char *puId, int count, const void *value) { return configSetCount(session, puId, 0x1001B, 0, 260, count, value); }

EXPORT int ManagedLayer_CuGetPuRadioNet(void *sdk, void *session, const char *puId, void *userData) { return configGet(session, puId, 0x10006, 0, 472, userData); }
EXPORT int ManagedLayer_CuSetPuRadioNet(void *sdk, void *session, const char *puId, const void *value, int count) { return configSetCount(session, puId, 0x10006, 0, 472, count, value); }
EXPORT int ManagedLayer_CuGetPuRecordStatus(void *sdk, void *session, const char *puId) { return configGet(session, puId, 28, 0, 24, NULL); }

/* ---- the encoder channel (0x10008): its streams (pParams), each with its time slices (pstParams) ---- */
#define SUB_ENCODERCHANNEL 0x10008
#define MAX_ENCODERS 64
#pragma pack(push, 1)
typedef struct { int iCodecID; uint8_t iChannelCount[4], iBitsPerSample[4]; int iSamplesPerSec[8], iBitRate[8]; uint8_t iChannelCountIndex, iBitsPerSampleIndex, iSamplesPerSecIndex, iBitRateIndex; } AudioCodec;
typedef struct {
    uint8_t stTime[6]; int bVideoEnable, iVideoCodecAll[4], iVideoCodecIndex, iRateControl, iRateControlAll[4], iImageSizeAll[8][2], iImageSizeIndex,
        iFramesPerSec, iKeyFrameInterval, iImageQuality, iKbpsLimitMin[6], iKbpsLimitMax, iKbpsLimitCurrent, iKbpsCustom, iOverlay;
    uint8_t stEncodeRect[36]; int bAudioEnable; AudioCodec iAudioCodecAll[4]; int iAudioCodecIndex, iReserved2[3];
} EncoderParam;
typedef struct { int iCount; EncoderParam *pstParams; int iStreamType, bEnableTransfer, iReserved[4]; } EncoderStream;
typedef struct { char szName[64]; uint8_t iVideoInIndex, iAudioInIndex, iAudioOutIndex, iPTZIndex; int iCount; EncoderStream *pParams; } EncoderChannel;
#pragma pack(pop)
static struct { char pu[32]; int index; EncoderChannel *kept; } encoders[MAX_ENCODERS]; static int encoderCount;

/* a deep copy in one block (freed at once): the channel, then its streams, then their slices */
static EncoderChannel *encoderBlock(const EncoderChannel *c)
{
    int streams = c->pParams && c->iCount > 0 ? c->iCount : 0, slices = 0;
    for (int i = 0; i < streams; i++) slices += c->pParams[i].pstParams && c->pParams[i].iCount > 0 ? c->pParams[i].iCount : 0;
    EncoderChannel *b = malloc(sizeof *b + streams * sizeof(EncoderStream) + slices * sizeof(EncoderParam));
    EncoderStream *s = (EncoderStream *)(b + 1); EncoderParam *p = (EncoderParam *)(s + streams);
    *b = *c; b->iCount = streams; b->pParams = streams ? s : NULL;
    for (int i = 0; i < streams; i++) {
        s[i] = c->pParams[i];
        int n = c->pParams[i].pstParams && s[i].iCount > 0 ? s[i].iCount : 0;
        s[i].iCount = n; s[i].pstParams = n ? memcpy(p, c->pParams[i].pstParams, n * sizeof *p) : NULL; p += n;
    }
    return b;
}

/* a camera's channel before any set: a storage stream with one slice of the whole day, and a
 * transfer stream with two (00:00:00-11:59:59, and 12:00:00-23:59:59 at 20 fps) */
static EncoderChannel *encoderDefault(void)
{
    EncoderParam p[3]; EncoderStream s[2]; EncoderChannel c;
    const AudioCodec g711a = { 0x10007, { 1 }, { 16 }, { 8000 }, { 64000 } }, aac = { 0x15002, { 1, 2 }, { 16 }, { 8000, 16000, 44100 }, { 32000, 64000, 128000 } };
    memset(p, 0, sizeof p); memset(s, 0, sizeof s); memset(&c, 0, sizeof c);
    for (int i = 0; i < 3; i++) {
        const int codecs[4] = { 28, 174 }, rates[4] = { 0, 1, 2, -1 }, sizes[8][2] = { { 1920, 1080 }, { 1280, 720 }, { 704, 576 }, { 352, 288 } }, kbpsMin[6] = { 64, 128, 256, 512, 1024, 2048 };
        p[i].stTime[3] = 23; p[i].stTime[4] = p[i].stTime[5] = 59;
        p[i].bVideoEnable = 1; memcpy(p[i].iVideoCodecAll, codecs, sizeof codecs); memcpy(p[i].iRateControlAll, rates, sizeof rates);
        memcpy(p[i].iImageSizeAll, sizes, sizeof sizes); memcpy(p[i].iKbpsLimitMin, kbpsMin, sizeof kbpsMin);
        p[i].iRateControl = 2; p[i].iImageSizeIndex = i ? 2 : 0; /* H.264, CVBR; the transfer stream at 704x576 */
        p[i].iFramesPerSec = 25000; p[i].iKeyFrameInterval = 50; p[i].iImageQuality = 4; p[i].iKbpsLimitMax = 8192; p[i].iKbpsLimitCurrent = i ? 1024 : 4096;
        p[i].bAudioEnable = 1; p[i].iAudioCodecAll[0] = g711a; p[i].iAudioCodecAll[1] = aac;
    }
    p[1].stTime[3] = 11; p[2].stTime[0] = 12; p[2].iFramesPerSec = 20000;
    for (int i = 0; i < 2; i++) { s[i].iCount = i + 1; s[i].pstParams = &p[i]; s[i].iStreamType = i; } /* 0 storage, 1 transfer */
    c.iCount = 2; c.pParams = s;
    return encoderBlock(&c);
}

/* the kept channel of a device, lock held (made with a camera's streams when missing) */
static EncoderChannel **encoderKept(const char *pu, int index)
{
    for (int i = 0; i < encoderCount; i++) if (encoders[i].index == index && !strcmp(encoders[i].pu, pu)) return &encoders[i].kept;
    if (encoderCount >= MAX_ENCODERS) return NULL;
    copy(encoders[encoderCount].pu, pu, 32); encoders[encoderCount].index = index; encoders[encoderCount].kept = encoderDefault();
    return &encoders[encoderCount++].kept;
}

EXPORT int ManagedLayer_CuGetPuEncoderChannel(void *sdk, void *session, const char *puId, int index)
{
    char id[32] = ""; EncoderChannel **kept, *block = NULL;
    pthread_mutex_lock(&lock);
    if (deviceId(puId, id) && (kept = encoderKept(id, index))) block = encoderBlock(*kept);
    pthread_mutex_unlock(&lock);
    answerBlock(JOB_QUERY, session, SUB_ENCODERCHANNEL, id, index, NULL, block ? 0 : RESULT_E_NOTFOUND, block, 1);
    return 0;
}

/* a set keeps a deep copy; the result carries the caller's buffer back (its handler reads and frees it) */
EXPORT int ManagedLayer_CuSetPuEncoderChannel(void *sdk, void *session, const char *puId, int index, const void *value)
{
    char id[32] = ""; EncoderChannel **kept = NULL;
    pthread_mutex_lock(&lock);
    if (value && deviceId(puId, id) && (kept = encoderKept(id, index))) { free(*kept); *kept = encoderBlock(value); }
    pthread_mutex_unlock(&lock);
    answerSent(JOB_CONTROL, session, SUB_ENCODERCHANNEL, id, index, (void *)value, kept ? 0 : RESULT_E_NOTFOUND, NULL, 0, 1);
    return 0;
}
