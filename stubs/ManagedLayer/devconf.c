/* Stand-in for ManagedLayer.dll (see server.c): what a device setting holds before any set, where
 * a device does not answer with zeros (the rest stay zero). */
#include <string.h>
#include "ManagedLayer.h"

#define SUB_STORAGE_SCHEDULE 0x10010
#define SUB_PTZ_ATTR 0x10007

void configDefaults(int sub, unsigned char *data, int size)
{
    /* a storage schedule: begins at once (all zero) and never ends (year 9999, the rest 255) */
    if (sub == SUB_STORAGE_SCHEDULE && size == 522) {
        short never = 9999;
        memcpy(data + 515, &never, sizeof never); memset(data + 517, 255, 5);
    }
    /* a PTZ: no presets, no cruises (each with no points) and none running: index -1 ends each list */
    if (sub == SUB_PTZ_ATTR && size == 18720) {
        for (int i = 0; i < 256; i++) memset(data + 156 + i * 36, 0xFF, 4);
        for (int i = 0; i < 32; i++) {
            unsigned char *cruise = data + 9372 + i * 292;
            memset(cruise, 0xFF, 4);
            for (int k = 0; k < 32; k++) memset(cruise + 36 + k * 8, 0xFF, 2);
        }
        memset(data + 18716, 0xFF, 4);
    }
}
