/* Stand-in for ManagedLayer.dll (see server.c): the device settings each get/set pair of the
 * callers reads and writes, kept per device, submethod and channel index. */
#include <stddef.h>
#include <stdint.h>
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
EXPORT int ManagedLayer_CuGetPuEncoderChannel(void *sdk, void *session, const char *puId, int index) { return configGet(session, puId, 0x10008, index, 80, NULL); }
EXPORT int ManagedLayer_CuSetPuEncoderChannel(void *sdk, void *session, const char *puId, int index, const void *value) { return configSet(session, puId, 0x10008, index, 80, value); }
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
