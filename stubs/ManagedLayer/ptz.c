/* Stand-in for ManagedLayer.dll (see server.c): the PTZ commands of a device (CuSetPuPtzControl).
 * A command is carried out when the device is on line: a preset set, renamed or deleted and a
 * cruise set or deleted change the PTZ's attributes, kept with the device's other settings (the
 * next attribute get returns them); moves and runs change nothing kept. The result carries the
 * caller's command back. The presets a device already has come from the data file (`preset
 * device-id ptz-index index name`). */
#include <string.h>
#include <stdlib.h>
#include "ManagedLayer.h"

#define SUB_PTZ_ATTR 0x10007
#define SUB_PTZ_CONTROL 0x20004
#define ATTR_SIZE 18720
#define PRESETS 156 /* 256 presets of 36 bytes: index, name[32] */
#define PRESET_SIZE 36
#define PRESET_COUNT 256
#define CRUISES 9372 /* 32 cruises of 292 bytes: index, name[32], 32 points */
#define CRUISE_SIZE 292
#define CRUISE_COUNT 32
enum { PRESET_SET = 15, PRESET_SETNAME = 16, PRESET_DEL = 17, CRUISE_SET = 20, CRUISE_DEL = 21 };

typedef struct __attribute__((packed)) { int iPTZCommand, bStop, iParam1; void *iParam2; int iParam3; } PtzControl;

/* The slot of the list (records of size bytes, ended by an index of -1) that holds index, or with
 * free set the first free one: -1 when there is none. */
static int slot(unsigned char *list, int size, int count, int index, int free)
{
    for (int i = 0; i < count; i++) {
        int at; memcpy(&at, list + i * size, sizeof at);
        if (at == index || (free && at == -1)) return i;
        if (at == -1) break;
    }
    return -1;
}

/* Removes the record of index, the later ones moving up. */
static int removeSlot(unsigned char *list, int size, int count, int index)
{
    int i = slot(list, size, count, index, 0);
    if (i < 0) return RESULT_E_NOTFOUND;
    memmove(list + i * size, list + (i + 1) * size, (count - i - 1) * size);
    memset(list + (count - 1) * size, 0xFF, sizeof(int));
    return 0;
}

/* A preset's index and name (31 bytes at most). */
static int setPreset(unsigned char *attr, int index, const char *name)
{
    int i = slot(attr + PRESETS, PRESET_SIZE, PRESET_COUNT, index, 0);
    if (i < 0) i = slot(attr + PRESETS, PRESET_SIZE, PRESET_COUNT, index, 1);
    if (i < 0) return RESULT_E_NOTALLOWED;
    unsigned char *p = attr + PRESETS + i * PRESET_SIZE;
    memcpy(p, &index, sizeof index); memset(p + 4, 0, 32);
    if (name) copy((char *)p + 4, name, 32);
    return 0;
}

static int command(unsigned char *attr, const PtzControl *c)
{
    switch (c->iPTZCommand) {
    case PRESET_SET: return setPreset(attr, c->iParam1, c->iParam2);
    case PRESET_SETNAME: return slot(attr + PRESETS, PRESET_SIZE, PRESET_COUNT, c->iParam1, 0) < 0 ? RESULT_E_NOTFOUND : setPreset(attr, c->iParam1, c->iParam2);
    case PRESET_DEL: return removeSlot(attr + PRESETS, PRESET_SIZE, PRESET_COUNT, c->iParam1);
    case CRUISE_DEL: return removeSlot(attr + CRUISES, CRUISE_SIZE, CRUISE_COUNT, c->iParam1);
    case CRUISE_SET: {
        int i = slot(attr + CRUISES, CRUISE_SIZE, CRUISE_COUNT, c->iParam1, 0);
        if (i < 0) i = slot(attr + CRUISES, CRUISE_SIZE, CRUISE_COUNT, c->iParam1, 1);
        if (i < 0 || !c->iParam2) return RESULT_E_NOTALLOWED;
        memcpy(attr + CRUISES + i * CRUISE_SIZE, c->iParam2, CRUISE_SIZE);
        memcpy(attr + CRUISES + i * CRUISE_SIZE, &c->iParam1, sizeof(int));
        return 0;
    }
    default: return 0;
    }
}

EXPORT int ManagedLayer_CuSetPuPtzControl(void *sdk, void *session, const char *puId, int ptzIndex, PtzControl *sent)
{
    if (!sent || !sessionValid(session)) return RESULT_E_NOTFOUND;
    char id[32] = ""; int online = 0, ret = RESULT_E_NOTFOUND;
    pthread_mutex_lock(&lock);
    if (findDeviceChannel(puId, -1, &online)) {
        unsigned char *attr = configData(puId, SUB_PTZ_ATTR, ptzIndex, ATTR_SIZE, id);
        ret = !online ? RESULT_E_PU_NOT_ONLINE : attr ? command(attr, sent) : RESULT_E_NOTFOUND;
    }
    pthread_mutex_unlock(&lock);
    answer(JOB_CONTROL, session, SUB_PTZ_CONTROL, id, ptzIndex, sent, ret, NULL, 0, 0);
    return 0;
}

/* preset device-id ptz-index index name */
int loadPreset(char **t, int n)
{
    char id[32];
    if (strcmp(t[0], "preset") || n < 5) return 0;
    unsigned char *attr = configData(t[1], SUB_PTZ_ATTR, atoi(t[2]), ATTR_SIZE, id);
    if (attr) setPreset(attr, atoi(t[3]), t[4]);
    return 1;
}
