/* Stand-in for ManagedLayer.dll (see server.c): the server's logs of this run, which SearchLog
 * searches: client logins (login, logout), device logins (on line at start, shutdown), media
 * dialogs (open, close) and operations (each control command with its result, each action of a
 * linkage rule that fired; main method control). A search takes the filter struct of its type
 * (user, device or source, sub-method, time range) and a page (position, count) and
 * answers through the query-result callback with a GARNEMEX_Search_Response. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include "ManagedLayer.h"

#define MAX_LOG 1024
enum { LOG_CU_LOGIN = 2, LOG_PU_LOGIN = 3, LOG_OPERATE = 4, LOG_DIALOG = 5 };


static pthread_mutex_t logLock = PTHREAD_MUTEX_INITIALIZER;
static CULoginLog cuLog[MAX_LOG]; static int cuLogCount;
static PULoginLog puLog[MAX_LOG]; static int puLogCount;
static OperateLog opLog[MAX_LOG]; static int opLogCount;
static DialogLog dlgLog[MAX_LOG]; static int dlgLogCount; static int dlgIds[MAX_LOG];

void logCuLogin(const char *client, const char *user, const char *addr, int applier, time_t at)
{
    pthread_mutex_lock(&logLock);
    if (cuLogCount < MAX_LOG) {
        CULoginLog *r = &cuLog[cuLogCount++]; memset(r, 0, sizeof *r);
        copy(r->szCUID, client, 32); copy(r->szUserName, user, 64); copy(r->szIP, addr, 32); r->iApplierId = applier; r->iOnlineTime = at;
    }
    pthread_mutex_unlock(&logLock);
}

void logCuLogout(int applier)
{
    pthread_mutex_lock(&logLock);
    for (int i = 0; i < cuLogCount; i++) if (cuLog[i].iApplierId == applier && !cuLog[i].iOfflineTime) cuLog[i].iOfflineTime = time(NULL);
    pthread_mutex_unlock(&logLock);
}

void logPuLogin(const char *puId, int online)
{
    pthread_mutex_lock(&logLock);
    if (online && puLogCount < MAX_LOG) {
        PULoginLog *r = &puLog[puLogCount++]; memset(r, 0, sizeof *r);
        copy(r->szPUID, puId, 32); r->iOnlineTime = time(NULL);
    }
    for (int i = 0; i < puLogCount && !online; i++) if (!strcmp(puLog[i].szPUID, puId) && !puLog[i].iOfflineTime) puLog[i].iOfflineTime = time(NULL);
    pthread_mutex_unlock(&logLock);
}

void logOperate(const char *client, const char *user, int applier, int sub, const char *target, int index, int result)
{
    pthread_mutex_lock(&logLock);
    if (opLogCount < MAX_LOG) {
        OperateLog *r = &opLog[opLogCount++]; memset(r, 0, sizeof *r);
        copy(r->szSourceID, client, 32); copy(r->szUserName, user, 64); copy(r->szTargetID, target, 32);
        r->iMethod = 2; r->iSubMethod = sub; r->iApplierId = applier; r->iTargetIndex = index; r->iOperateTime = time(NULL); r->iResult = result;
    }
    pthread_mutex_unlock(&logLock);
}

/* An action of a linkage rule, done by the server on its target: an operation of the server's. */
void logAction(const char *rule, const char *target, int index, int kind)
{
    pthread_mutex_lock(&logLock);
    if (opLogCount < MAX_LOG) {
        OperateLog *r = &opLog[opLogCount++]; memset(r, 0, sizeof *r);
        copy(r->szSourceID, serverId, 32); copy(r->szTargetID, target, 32);
        r->iMethod = 2; r->iSubMethod = kind; r->iTargetIndex = index; r->iOperateTime = time(NULL);
        snprintf(r->szDescription, sizeof r->szDescription, "linkage %.64s: action %d done", rule, kind);
    }
    pthread_mutex_unlock(&logLock);
}

void logDialog(int dialog, const char *client, const char *user, int applier, const char *puId, int channel, int mediaDir)
{
    pthread_mutex_lock(&logLock);
    if (puId && dlgLogCount < MAX_LOG) {
        DialogLog *r = &dlgLog[dlgLogCount]; memset(r, 0, sizeof *r); dlgIds[dlgLogCount++] = dialog;
        copy(r->szPUID, puId, 32); copy(r->szSourceID, client, 32); copy(r->szUserName, user, 64);
        r->iApplierId = applier; r->iChannelIndex = channel; r->iMediaDir = mediaDir; r->iOpenTime = time(NULL);
    }
    for (int i = 0; i < dlgLogCount && !puId; i++) if (dlgIds[i] == dialog && !dlgLog[i].iCloseTime) {
        dlgLog[i].iCloseTime = time(NULL); dlgLog[i].iDuration = dlgLog[i].iCUPUDuration = (int)(dlgLog[i].iCloseTime - dlgLog[i].iOpenTime);
    }
    pthread_mutex_unlock(&logLock);
}

/* a time in [from, to]; to 0 is open */
static int within(int64_t t, int64_t from, int64_t to) { return t >= from && (to <= 0 || t <= to); }
static int matches(const char *want, const char *have) { return !want[0] || !strcmp(want, have); }

EXPORT int ManagedLayer_SearchLog(void *sdk, void *session, const SearchRequest *request)
{
    if (!request || !sessionValid(session)) return RESULT_E_NOTFOUND;
    int type = request->stSearchInfo.iType, first = request->stSearchInfo.iPosition, most = request->stSearchInfo.iCount;
    size_t size = type == LOG_CU_LOGIN ? sizeof(CULoginLog) : type == LOG_PU_LOGIN ? sizeof(PULoginLog)
        : type == LOG_OPERATE ? sizeof(OperateLog) : type == LOG_DIALOG ? sizeof(DialogLog) : 0;
    if (!size) return RESULT_E_UNSUPPORTED;
    SearchResponse *resp = calloc(1, sizeof *resp + MAX_LOG * size);
    uint8_t *out = (uint8_t *)(resp + 1);
    int total = 0, n = 0; time_t now = time(NULL);
    pthread_mutex_lock(&logLock);
    for (int i = 0; ; i++) {
        const void *record = NULL;
        if (type == LOG_CU_LOGIN && i < cuLogCount) {
            const CULoginLog *f = (const void *)request->pData; CULoginLog *r = &cuLog[i];
            r->iDuration = (int)((r->iOfflineTime ? r->iOfflineTime : now) - r->iOnlineTime);
            r->iTotalDuration = 0;
            for (int k = 0; k <= i; k++) if (!strcmp(cuLog[k].szUserName, r->szUserName)) r->iTotalDuration += cuLog[k].iDuration;
            if (matches(f->szUserName, r->szUserName) && within(r->iOnlineTime, f->iOnlineTime, f->iOfflineTime)) record = r;
        } else if (type == LOG_PU_LOGIN && i < puLogCount) {
            const PULoginLog *f = (const void *)request->pData; PULoginLog *r = &puLog[i];
            r->iDuration = (int)((r->iOfflineTime ? r->iOfflineTime : now) - r->iOnlineTime);
            r->iTotalDuration = 0;
            for (int k = 0; k <= i; k++) if (!strcmp(puLog[k].szPUID, r->szPUID)) r->iTotalDuration += puLog[k].iDuration;
            if (matches(f->szPUID, r->szPUID) && within(r->iOnlineTime, f->iOnlineTime, f->iOfflineTime)) record = r;
        } else if (type == LOG_OPERATE && i < opLogCount) {
            const OperateLog *f = (const void *)request->pData; OperateLog *r = &opLog[i];
            if (matches(f->szUserName, r->szUserName) && matches(f->szTargetID, r->szTargetID) && matches(f->szSourceID, r->szSourceID)
                && (!f->iSubMethod || f->iSubMethod == r->iSubMethod) && (f->iTargetIndex < 0 || !f->szTargetID[0] || f->iTargetIndex == r->iTargetIndex)
                && within(r->iOperateTime, f->iOperateTime, f->iResult)) record = r;
        } else if (type == LOG_DIALOG && i < dlgLogCount) {
            const DialogLog *f = (const void *)request->pData; DialogLog *r = &dlgLog[i];
            if (matches(f->szUserName, r->szUserName) && matches(f->szPUID, r->szPUID) && matches(f->szSourceID, r->szSourceID)
                && (f->iChannelIndex < 0 || !f->szPUID[0] || f->iChannelIndex == r->iChannelIndex)
                && within(r->iOpenTime, f->iOpenTime, f->iCloseTime)) record = r;
        } else break;
        if (!record) continue;
        if (total >= first && (most <= 0 || n < most)) memcpy(out + n++ * size, record, size);
        total++;
    }
    pthread_mutex_unlock(&logLock);
    resp->stSearchInfo.iType = type; resp->stSearchInfo.iPosition = first;
    resp->stSearchInfo.iCount = n; resp->stSearchInfo.iTotalCount = total;
    resp->iCount = n; resp->pData = out;
    answerBlock(JOB_QUERY, session, SUB_SEARCH_LIST, serverId, 0, NULL, 0, resp, 1);
    return 0;
}
