/* Stand-in for ManagedLayer.dll, the SDK of the video platform and the platform server behind it.
 * The structs below mirror the C# declarations of 004_SelraRix (GARNEMEX_SDK_Struct.cs,
 * TypeDefExternal.cs): Pack = 1, fixed-size strings, pointers of the process's size. */
#ifndef MANAGEDLAYER_H
#define MANAGEDLAYER_H
#include <pthread.h>
#include <stddef.h>
#include <stdint.h>
#include <time.h>

#define EXPORT __attribute__((visibility("default")))
#define RESULT_E_FAILED ((int)0xFFFF0000)
#define RESULT_E_UNSUPPORTED ((int)0xFFFF0002)
#define RESULT_E_NOTFOUND ((int)0xFFFF0005)
#define RESULT_E_NOTALLOWED ((int)0xFFFF0006)
#define RESULT_E_AUTHORIZE_FAILED ((int)0xFFFF000E)
#define RESULT_E_ALREADYEXIST ((int)0xFFFF0019)
#define RESULT_E_PU_NOT_ONLINE ((int)0xFFFF0101)

/* submethods, as BVSDKAdapter.GARNEMEX_SUBMETHOD / GARNEMEXDataDefine number them */
#define SUB_PU_LIST 0x10
#define SUB_PU_DEVICEINFO 0x10000
#define SUB_PU_CHANNELINFO 0x10001
#define SUB_USER_GROUPLIST 0x1000
#define SUB_USER_GROUPINFO 0x1001
#define SUB_USER_USERLIST 0x1002
#define SUB_USER_USERINFO 0x1003
#define SUB_USER_ONLINE 0x1004
#define SUB_SEARCH_LIST 0x1800
#define SUB_PU_REBOOT 0x20000
#define SUB_PU_DELETE 0x20001
#define SUB_PU_SHUTDOWN 0x20002
#define SUB_CMS_TIME 0x2102
#define SUB_USER_ADDGROUP 0x22000
#define SUB_USER_MODGROUP 0x22001
#define SUB_USER_DELGROUP 0x22002
#define SUB_USER_ADDUSER 0x22003
#define SUB_USER_MODUSER 0x22004
#define SUB_USER_DELUSER 0x22005
#define SUB_USER_MODPASSWD 0x22006

#pragma pack(push, 1)
typedef struct { int16_t iYear; uint8_t iMonth, iDay, iHour, iMinute, iSecond; } WallTime;
typedef struct { uint16_t iType; uint16_t iPort; uint32_t s_ip; } Candidate;
typedef struct { void *pNext; int iDataCount; void *pData; } CmdMsgContent;
typedef struct { int errorCode; } EventCommon;
typedef struct {
    int iSize; char szClientID[32]; char szUserAgent[64]; char szServerAddr[128]; int iServerPort;
    int iCmdProtoType; char szUserName[64]; char szPassword[64]; int iTimeOut; char szUkeyID[64]; char szUkeyCode[64];
} ServerParam;
typedef struct {
    char szServerName[64]; char szServerID[32]; char szDomain[64]; char szServerVersion[64];
    int iApplierID; int iOnlineStatus; int64_t iLoginTime; int iOnlineTime; ServerParam ServerParam;
} SessionInfo;
typedef struct {
    int iSize; int iMethod; int iSubMethod; char szSourceID[32]; int iSourceID; char szTargetID[32];
    int iTargetIndex; int iTimeOut; void *pUserData; CmdMsgContent stMsgContent; int iReserved[2];
} Command;
typedef struct {
    int iSubMethod; char szSourceID[32]; int iSourceIndex; char szTargetID[32]; int iTargetIndex; CmdMsgContent stMsgContent;
} NotifyMsgContent;
typedef struct { int iChannelIndex; int iPTZIndex; int iMediaDir; char szName[64]; } PUOneChannelInfo;
typedef struct {
    char szPUID[32]; char szPUName[64]; int iChannelCount; void *pChannel; int iOnlineStatus; int iOnlineThrough;
    int iLatitude; int iLongitude; int iAVCount, iVideoInCount, iAudioInCount, iAudioOutCount, iPTZCount,
    iSerialPortCount, iAlertInCount, iAlertOutCount, iStorageCount, iGPSCount;
    Candidate stIPAddr; WallTime stBootTime; WallTime stOnlineTime;
} PUChannelInfo;
typedef struct {
    char szID[32]; char szName[64]; char szManufacturer[64]; char szProductName[64]; char szSoftwareVersion[64];
    char szHardwareVersion[64]; char szbluetoothAddr[32]; int iPUType; int iLanguage[32]; int iLanguageIndex;
    int iWIFICount, iRadioCount, iChannelCount, iVideoInCount, iAudioInCount, iAudioOutCount, iPTZCount,
    iSerialPortCount, iAlertInCount, iAlertOutCount, iStorageCount, iGPSCount;
    int bSupportSMS, iPresetCount, iCruiseCount, iAlarmLinkActionCount, iLongitude, iLatitude;
} DeviceInfo;
typedef struct { char sId[32]; char sName[64]; char sGroupId[32]; } UcfgUser;
typedef struct { char sId[32]; char sName[64]; char sParentId[32]; char sAbbreviation[64]; } UcfgUserGroup;
typedef struct { char sPuID[32]; uint8_t permissions[72]; } UcfgResource;
typedef struct {
    char sId[32]; char sName[64]; char sPasswd[64]; char sGroupId[32]; char sAllocateId[32]; char sServerId[32];
    char sPhone[32]; char sEmail[128]; char sPosition[64]; char sDescription[256]; int bSetPasswd;
    struct { int iSize; uint8_t groupadmin, useradmin, devadmin, devassign, ptz, cansee, NRU, VTDU, alarmLinkage, electricFence, reserved[2]; } szSysadmin;
    uint32_t iResource; UcfgResource *pResource;
} UcfgUserInfo;
typedef struct {
    char sId[32]; char sName[64]; char sParentId[32]; char sAbbreviation[64]; char sDescription[256];
    uint32_t iResource; UcfgResource *pResource;
} UcfgUserGroupInfo;
typedef struct { char sId[32]; char sPassword[64]; char sNewPassword[64]; } UcfgModPasswd;
typedef struct { WallTime stRequsterTime, stCMSTime; } CmsWallTime;
typedef struct { char szID[32]; int iIndexMajor, iIndexMinor; } DialogTarget;
typedef struct { char szID[32]; char szName[64]; char szParentID[32]; } GroupItem;
typedef struct { char szPUID[32]; } GroupPU;
typedef struct { char szID[32]; char szName[64]; char szParentID[32]; char szDescription[256]; int iPUCount; GroupPU *pPU; } GroupInfo;
typedef struct { int iType, iPosition, iCount, iTotalCount; } SearchInfo;
typedef struct { SearchInfo stSearchInfo; uint8_t pData[1024]; } SearchRequest;
typedef struct { SearchInfo stSearchInfo; int iCount; void *pData; } SearchResponse;
typedef struct { char szCUID[32], szUserName[64], szIP[32]; int iPort, iApplierId, iDuration, iTotalDuration; int64_t iOnlineTime, iOfflineTime; } CULoginLog;
typedef struct { char szPUID[32], szIP[32]; int iPort, iApplierId, iDuration, iTotalDuration; int64_t iOnlineTime, iOfflineTime; } PULoginLog;
typedef struct { char szSourceID[32], szUserName[64], szTargetID[32]; int iMethod, iSubMethod, iApplierId, iTargetIndex; int64_t iOperateTime, iResult; char szDescription[128]; } OperateLog;
typedef struct { char szPUID[32], szSourceID[32], szUserName[64]; int iApplierId, iChannelIndex, iMediaDir, iDuration, iCUPUDuration, iReserved[3]; int64_t iOpenTime, iCloseTime; } DialogLog;
typedef struct { char szID[32]; int iApplierID, iMediaDir, bOverTCP; } CmsDialogEnd;
typedef struct { int iChannelIndex, iPathWay; char szVTDUID[32]; CmsDialogEnd stRequestor, stTarget; } CmsDialogInfo;
typedef struct {
    char sUserId[32]; char szUserName[64]; char szDevID[32]; char szAddr[128]; int iApplierID; int iStatus; WallTime OnlineTime;
} UcfgUserOnline;
/* servers.c: NRU, VTDU, decoder, black/white list */
typedef struct { char szID[32], szName[64]; int iOnlineStatus; } ServerItem; /* NRU, VTDU and decoder lists */
typedef struct { char szName[64]; uint32_t iTotalSpace, iFreeSpace; int bInUse; } NruDisk;
typedef struct {
    char szID[32], szName[64], szManufacturer[64], szSoftwareVersion[64], szHardwareVersion[64];
    int iOnlineStatus, bAutoSaveAVStream, bAlwaysSaveAllGPS, iFileFormat, iRecordFileLength, iReserveRecordDays,
        iReservePicDays, iReserveGPSDays, iMinSpaceLimit, iNoSpaceRule, iBandwidthLimit, iMaxTransferCount,
        iMaxDownloadCount, iStorageMediaCount;
    NruDisk *pStorageMedia;
} NruInfo;
typedef struct { char szName[64]; WallTime stBegin, stEnd; uint8_t stWeek[7 * 6 * 6]; int iPUCount; void *pStoragePU; } Schedule;
typedef struct { char szID[32]; int iChannelCount; void *pChannel; } StoragePU;
typedef struct { int iChannelIndex, bRecordAudio, iDownFileType, iNetThrough; } StorageChannel;
typedef struct {
    char szID[32], szName[64], szSoftwareVersion[64]; int iOnlineStatus, iTCPDataPort; Candidate stRegisterServer;
    uint8_t stICEInfo[72]; int iTotalUPBandwidth, iTotalDWBandwidth, iUsedUPBandwidth, iUsedDWBandwidth, iDialogCount;
} VtduInfo;
typedef struct {
    char szDeviceID[32], szName[64], szManufacturer[64], szProductName[64], szSoftwareVersion[64], szHardwareVersion[64];
    int iPUType, iLanguage[32], iLanguageIndex, iOnlineThrough, iBootDuration, iDecChanCount, iDispChanCount;
    int stResolutions[4][6][2]; /* width, height: VGA, HDMI, DVI, YPbPr */
} DecDeviceInfo;
typedef struct { int iDecChanIndex, bDecodeEnable, iPoolTime, iDataChanMaxCount, iDataChanCount; void *pDataChanInfo; int iDecodeStatus; } DecoderParam;
typedef struct { uint8_t data[96]; } DataChanInfo;
typedef struct {
    int iDispChanIndex, iAudioWindowIdx, iPlaybackVolume, iFullWindowIdx, iDispFormatSup, stResolution[2], iVideoFormat;
    uint8_t iWindowModeSup[12]; int iWindowMode, iDecChanIndex[32]; uint8_t stStatus[148];
} DisplayParam;
typedef struct { int iPosition, iCount, iBWType; } BWFilter;
typedef struct { int64_t iBWID; int bBlack, iObjType; char szObjID[32]; } BWItem;
typedef struct { BWFilter filter; int iTotalCount, iCount; BWItem *pList; } BWList;
/* regions.c */
typedef struct { char szID[32], szName[64]; int iVersion, iRegionType; } RegionBase;
typedef struct { int iLatitude, iLongitude; } Coord;
typedef struct { char szID[32], szPathName[64]; int bEnable, iActionType, iWidth, iMaxSpeed, iMinSpeed, iBufferTime, iCoordCount; Coord *pCoord; } PathEntry; /* a path: its base, its coordinates */
typedef struct { RegionBase stBase; uint8_t stWeek[7 * 6 * 6]; int iPathCount; PathEntry *pPath; } RegionInfo;
typedef struct { char szID[32], szName[64]; int iRouteType, iWidth, iCoordSize; Coord *pCoord; } RoutePath;
typedef struct { char szID[32], szName[64], szTargetID[32], szRoutePathID[32]; int bEnable, iActionType; WallTime stBeginTime, stEndTime; } RoutePlan;
/* linkactions.c */
typedef struct { char szName[64], szID[32]; int iType, bEnable, iVersion; WallTime stBegin, stEnd; } LinkBase;
typedef struct { LinkBase stBase; uint8_t stWeek[7 * 6 * 6]; int iSourceCount; void *pSource; int iSourceInterval, iActionCount; struct EventAction *pAction; } LinkAction;
typedef struct EventAction { int iAction, iCount, iDelay, iInterval; void *pAction; } EventAction;
/* events.c: an event as the server sends it and a rule's source names it (GARNEMEX_Event_Source) */
typedef struct { int iEventType; char szID[32]; int iSubDevIdx; char szDevID[32]; int iValue, bEnd; WallTime stTime; char szEventDesc[256]; } EventSource;
/* conf.c */
typedef struct { char szID[32], szName[64], szPassword[64]; int iMode, iConfStatus, iRecordStatus; char szRecordNRUID[32]; int iTimeOut; } ConfBase;
typedef struct { char szID[32], szUserName[64], szAliasName[64], szAddr[128]; int iApplierID, iPID, iAllowedMediaDir, iStatus, iVolume, iPower, iTag, bSuccess, iListCount; } Participator;
typedef struct { int64_t iMsgID; int msgType; WallTime msgSendTime; uint8_t stMsg[512]; } ImMsg;
/* records.c, playback.c: a recorded file as a search returns it */
typedef struct {
    int iRecordType, iFileType; uint32_t iFileSize; int iRecordID; int64_t iTimeBegin, iTimeEnd, iTimeRecord;
    char szFilePath[256], szDesc1[64], szDesc2[64], szSourceID[32];
} FileRecord;
#pragma pack(pop)
typedef struct { int iResult; int iPercent; CmdMsgContent stContent; } EventSessionCmd;

typedef void (*ServerOnEvent)(void *session, int eventCode, EventCommon *ev);
typedef void (*CuOnCommand)(void *command);
typedef void (*ServerNotify)(void *session, void *msgContent);
typedef void (*CmdResult)(void *session, void *command, void *event);
typedef void (*OnResponse)(int method, int subMethod, int customMethod, void *data, int length);

/* Shared between the stand-in's files (server.c keeps the state). */
enum { JOB_EVENT, JOB_QUERY, JOB_CONTROL };
extern pthread_mutex_t lock;
extern char serverId[32];
void copy(char *dst, const char *src, size_t n);
int sessionValid(void *session);
void answer(int kind, void *session, int sub, const char *target, int index, void *userData, int result, const void *items, int count, size_t size);
void answerSent(int kind, void *session, int sub, const char *target, int index, void *userData, int result, void *block, int count, int sent);
void answerStored(void *session, int sub, const char *target, int index, void *userData, int result, void *kept, int count); /* a control answer whose content stays the server's */
void answerBlock(int kind, void *session, int sub, const char *target, int index, void *userData, int result, void *block, int count);
void notifyAll(int sub, const char *target, const void *items, int count, size_t size);
void notifyAllBlock(int sub, const char *target, void *block, int count);
void notifyOthers(void *session, int sub, const char *target, void *block, int count);
/* a notice to one session from a user's login (source, sourceIndex) to target */
void notifySession(void *session, int sub, const char *source, int sourceIndex, const char *target, int targetIndex, void *block, int count);
/* a command to one session's command callback, its content (size bytes) in stMsgContent */
void commandSession(void *session, const Command *cmd, const void *content, size_t size);
/* the sessions logged in, with lock held: handles, users, client ids, appliers; how many */
int sessionsOf(void **handles, char users[][32], char clients[][32], int *appliers, int most);
void loadUser(char **t, int n);
void loadGroup(char **t, int n);
int loadServer(char **t, int n);
int loadMap(char **t, int n);
int loadRecord(char **t, int n);
int degrees(const char *text); /* degrees as the SDK carries them: times 10^7 */
#define MAX_TOKENS 64 /* fields of a data file line */
int checkPassword(const char *user, const char *password);
int userKnown(const char *id); /* with lock held */
int userLevel(const char *id); /* a user's level (its PTZ priority), -1 unknown; lock held */
const char *userName(const char *id); /* a user's name, its id when unknown; lock held */
void *findDeviceChannel(const char *puId, int channel, int *online);
int idMatch(const char *raw, const char *known);
int deviceId(const char *raw, char *id);
void *flatCopy(const void *src, size_t size, size_t ptrOff, int count, size_t itemSize);
int dialogInfos(const char *puId, int channel, const char *vtduId, CmsDialogInfo *out, int most); /* lock held */
int sessionUser(void *session, char *client, char *user, int *applier); /* with lock held */
void logCuLogin(const char *client, const char *user, const char *addr, int applier, time_t at);
void logCuLogout(int applier);
void logPuLogin(const char *puId, int online);
void logOperate(const char *client, const char *user, int applier, int sub, const char *target, int index, int result);
int confAnswer(void *session, const Command *cmd, const EventSessionCmd *reply); /* a login's answer to a conference's question */
size_t actionSize(int kind); /* an alarm action's settings, by its kind */
void logDialog(int dialog, const char *client, const char *user, int applier, const char *puId, int channel, int mediaDir);
void configDefaults(int sub, unsigned char *data, int size); /* a device setting before any set (devconf.c) */
/* preview.c, playback.c: PTZ, remote snapshots, manual records, remote play */
int loadPreview(char **t, int n);
void ptzBlank(void *attr);
void *configData(const char *pu, int sub, int index, int size); /* a device setting as kept (made when missing), lock held */
int onlineNru(char *id); /* the first NRU on line, lock held */
int addRecord(const char *pu, int channel, const char *storage, time_t begin, int seconds, int kb, int fileType, int recordType); /* lock held */
int playStart(void *dialog, const void *file, int offset, void *onEvent, void *onRender); /* a remote play opened on a file found (NULL: none) */
int playClose(void *dialog);
int dialogRecord(void *hDialog, const char *folder); /* dialogs.c: a live dialog's local recording into folder ("": its end) */
int ManagedLayer_CuAfterCuCommand(void *sdk, void *session, Command *cmd, EventSessionCmd *reply); /* call.c: a login's answer to a command */
/* events.c: the server's events, and the linkage rules they fire */
int loadEvent(char **t, int n);
void eventsStart(void); /* at a login: the data file's events count from the first */
void serverEvent(void *except, int type, const char *id, int index, const char *devId); /* to every session but except (NULL: all) */
void serverEventValue(void *except, int type, const char *id, int index, const char *devId, int value); /* with its value (a login's applier) */
void rebootLater(const char *puId); /* a device rebooting comes back on line */
void setDeviceOnline(const char *puId, int online); /* server.c: the sessions hear the change and the event */
int firedRules(const EventSource *ev, LinkAction **out, int most); /* linkactions.c: copies of the enabled rules a source of which is ev's */
int loadLinkAction(char **t, int n); /* linkactions.c: a rule of the data file */
void logAction(const char *rule, const char *target, int index, int kind); /* logs.c: a rule's action done by the server */
void serverFiles(void); /* ftp.c: the server's folder, with the data file's recordings (lock held) */
/* ftp.c: the server's files; what it asks of records.c, servers.c, regions.c and server.c (lock held) */
typedef struct { char path[256], pu[32], storage[32]; int channel, type; uint32_t size; int64_t begin, end; } RecordFile;
int recordAt(int i, RecordFile *out); /* the i-th recording; 0 past the last */
int addCallRecord(const char *callId, const char *storage, time_t begin, int seconds); /* a voice call's recording */
void callAnswered(const char *callId, void *caller, void *callee); /* call.c: a call the callee took up */
void callEnded(const char *callId); /* call.c: a hang-up */
int nruFind(const char *raw, char *id); /* an NRU ("NRU_": the first on line): 1 on line, 0 off, -1 none */
int deviceRoute(const char *pu, Coord *out, int most); /* the route a plan puts the device on */
DeviceInfo *deviceInfo(const char *raw); /* a device's own information (its name; its version, kept when upgraded) */
#endif
