/* Stand-in for ManagedLayer.dll (see server.c): what a device setting holds before any set, where
 * a device does not answer with zeros (the rest stay zero). */
#include <string.h>
#include "ManagedLayer.h"

#define SUB_STORAGE_SCHEDULE 0x10010

void configDefaults(int sub, unsigned char *data, int size)
{
    /* a storage schedule: begins at once (all zero) and never ends (year 9999, the rest 255) */
    if (sub == SUB_STORAGE_SCHEDULE && size == 522) {
        short never = 9999;
        memcpy(data + 515, &never, sizeof never); memset(data + 517, 255, 5);
    }
}
