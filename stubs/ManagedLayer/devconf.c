/* Stand-in for ManagedLayer.dll (see server.c): what a device setting holds before any set, where
 * a device does not answer with zeros (the rest stay zero), and a storage card's format. */
#include <string.h>
#include "ManagedLayer.h"

#define SUB_STORAGE_SCHEDULE 0x10010
#define SUB_VIDEOIN 0x10009
#define SUB_STORAGE_FORMAT 0x10012

int configSet(void *session, const char *puId, int sub, int index, int size, const void *value);

void configDefaults(int sub, unsigned char *data, int size)
{
    /* a storage schedule: begins at once (all zero) and never ends (year 9999, the rest 255) */
    if (sub == SUB_STORAGE_SCHEDULE && size == 522) {
        short never = 9999;
        memcpy(data + 515, &never, sizeof never); memset(data + 517, 255, 5);
    }
    /* a video input: its sources may be an analog camera (1) or an IP camera (3); the analog one is used */
    if (sub == SUB_VIDEOIN && size == 1394) {
        int options[4] = { 1, 3, 0, 0 }, used = 1;
        memcpy(data + 1242, options, sizeof options); memcpy(data + 1258, &used, sizeof used);
    }
}

/* A format sent (its result carries the caller's buffer back) is carried out at once: what the card
 * reports next is no format running (action 0), done (100 %). */
int formatStorage(void *session, const char *puId, int index, const void *value)
{
    char id[32]; int done[2] = { 0, 100 };
    configSet(session, puId, SUB_STORAGE_FORMAT, index, 8, value);
    pthread_mutex_lock(&lock);
    unsigned char *kept = value && deviceId(puId, id) ? configData(id, SUB_STORAGE_FORMAT, index, 8) : NULL;
    if (kept) memcpy(kept, done, sizeof done);
    pthread_mutex_unlock(&lock);
    return 0;
}
