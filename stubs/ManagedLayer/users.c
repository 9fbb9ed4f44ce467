/* Stand-in for ManagedLayer.dll (see server.c): the platform server's users and user groups.
 * They are read from ManagedLayer.txt; the user and group lists and the single user or group
 * answer through the query-result callback, add/modify/delete and the password change answer
 * through the control-result callback (with the caller's buffer, which its handler reads and
 * frees) and are told to every session through the notify callback, as the callers wait for. The user
 * search pages the users; a kick-out and an invitation reach the login named as a command. */
#include <stdlib.h>
#include <string.h>
#include <unistd.h>
#include "ManagedLayer.h"

#define MAX_USERS 64

/* The whole record as the C# side sends it; pResource is this library's own copy. */
static UcfgUserInfo users[MAX_USERS]; static int userCount;
static UcfgUserGroupInfo groups[MAX_USERS]; static int groupCount;

/* user	id	password	group-id	name	[admin(1/0)] */
void loadUser(char **t, int n)
{
    if (n < 5 || userCount >= MAX_USERS) return;
    UcfgUserInfo *u = &users[userCount++];
    memset(u, 0, sizeof *u);
    copy(u->sId, t[1], 32); copy(u->sPasswd, t[2], 64); copy(u->sGroupId, t[3], 32); copy(u->sName, t[4], 64);
    copy(u->sServerId, serverId, 32);
    int admin = n > 5 && atoi(t[5]);
    u->szSysadmin.iSize = sizeof u->szSysadmin;
    u->szSysadmin.groupadmin = u->szSysadmin.useradmin = u->szSysadmin.devadmin = u->szSysadmin.devassign = admin;
    u->szSysadmin.NRU = u->szSysadmin.VTDU = u->szSysadmin.alarmLinkage = u->szSysadmin.electricFence = admin;
    u->szSysadmin.cansee = 1; u->szSysadmin.ptz = admin ? 64 : 1;
}

/* group	id	name	parent-id */
void loadGroup(char **t, int n)
{
    if (n < 3 || groupCount >= MAX_USERS) return;
    UcfgUserGroupInfo *g = &groups[groupCount++];
    memset(g, 0, sizeof *g);
    copy(g->sId, t[1], 32); copy(g->sName, t[2], 64); copy(g->sParentId, n > 3 ? t[3] : "", 32);
}

int checkPassword(const char *user, const char *password)
{
    for (int i = 0; i < userCount; i++) if (!strcmp(users[i].sId, user)) return !strcmp(users[i].sPasswd, password);
    return 0;
}

static int findUser(const char *id) { for (int i = 0; i < userCount; i++) if (!strcmp(users[i].sId, id)) return i; return -1; }
int userKnown(const char *id) { return findUser(id) >= 0; } /* with lock held */
const char *userName(const char *id) { int i = findUser(id); return i < 0 ? id : users[i].sName; } /* with lock held */
int userLevel(const char *id) { int i = findUser(id); return i < 0 ? -1 : users[i].szSysadmin.ptz; } /* with lock held */
static int findGroup(const char *id) { for (int i = 0; i < groupCount; i++) if (!strcmp(groups[i].sId, id)) return i; return -1; }

static UcfgResource *copyResources(const UcfgResource *from, uint32_t count)
{
    if (!from || !count) return NULL;
    UcfgResource *r = malloc(count * sizeof *r);
    memcpy(r, from, count * sizeof *r);
    return r;
}

/* One record followed by its resources, as one block: the answers carry it as their data. */
static void *userBlock(const UcfgUserInfo *u)
{
    UcfgUserInfo *b = malloc(sizeof *b + u->iResource * sizeof(UcfgResource));
    *b = *u; memset(b->sPasswd, 0, sizeof b->sPasswd); b->bSetPasswd = 0;
    b->pResource = (UcfgResource *)(b + 1);
    if (u->iResource) memcpy(b->pResource, u->pResource, u->iResource * sizeof(UcfgResource));
    return b;
}

static void *groupBlock(const UcfgUserGroupInfo *g)
{
    UcfgUserGroupInfo *b = malloc(sizeof *b + g->iResource * sizeof(UcfgResource));
    *b = *g; b->pResource = (UcfgResource *)(b + 1);
    if (g->iResource) memcpy(b->pResource, g->pResource, g->iResource * sizeof(UcfgResource));
    return b;
}

/* ---- lists ---- */
static int userList(void *session, int userData, int all)
{
    UcfgUser list[MAX_USERS];
    pthread_mutex_lock(&lock);
    int n = userCount;
    for (int i = 0; i < n; i++) { memset(&list[i], 0, sizeof list[i]); copy(list[i].sId, users[i].sId, 32); copy(list[i].sName, users[i].sName, 64); copy(list[i].sGroupId, users[i].sGroupId, 32); }
    pthread_mutex_unlock(&lock);
    answer(JOB_QUERY, session, SUB_USER_USERLIST, serverId, all, (void *)(intptr_t)userData, 0, list, n, sizeof(UcfgUser));
    return 0;
}
EXPORT int ManagedLayer_CuGetUserList(void *sdk, void *session, int userData) { return userList(session, userData, 0); }
EXPORT int ManagedLayer_CuGetUserListAll(void *sdk, void *session, int flag) { return userList(session, 0, flag); }

EXPORT int ManagedLayer_CuGetGroupList(void *sdk, void *session, int userData)
{
    UcfgUserGroup list[MAX_USERS];
    pthread_mutex_lock(&lock);
    int n = groupCount;
    for (int i = 0; i < n; i++) { memset(&list[i], 0, sizeof list[i]); copy(list[i].sId, groups[i].sId, 32); copy(list[i].sName, groups[i].sName, 64); copy(list[i].sParentId, groups[i].sParentId, 32); copy(list[i].sAbbreviation, groups[i].sAbbreviation, 64); }
    pthread_mutex_unlock(&lock);
    /* the caller's value comes back as the user data (a plug-in's id) and as the target index (UserGroupInfo's pass) */
    answer(JOB_QUERY, session, SUB_USER_GROUPLIST, serverId, userData, (void *)(intptr_t)userData, 0, list, n, sizeof(UcfgUserGroup));
    return 0;
}

/* The user search (type 8): a page of the users of the filter's group (all when it names none), with
 * the total; the caller's user data comes back with it. */
EXPORT int ManagedLayer_Search_UserList(void *sdk, void *session, const SearchRequest *request, void *userData)
{
    if (!request || !sessionValid(session)) return RESULT_E_NOTFOUND;
    const char *group = (const char *)request->pData;
    int first = request->stSearchInfo.iPosition, most = request->stSearchInfo.iCount, total = 0, n = 0;
    SearchResponse *resp = calloc(1, sizeof *resp + MAX_USERS * sizeof(UcfgUser));
    UcfgUser *out = (UcfgUser *)(resp + 1);
    pthread_mutex_lock(&lock);
    for (int i = 0; i < userCount; i++) {
        if (group[0] && strcmp(group, users[i].sGroupId)) continue;
        if (total++ < first || (most > 0 && n >= most)) continue;
        copy(out[n].sId, users[i].sId, 32); copy(out[n].sName, users[i].sName, 64); copy(out[n++].sGroupId, users[i].sGroupId, 32);
    }
    pthread_mutex_unlock(&lock);
    resp->stSearchInfo = request->stSearchInfo; resp->stSearchInfo.iCount = resp->iCount = n; resp->stSearchInfo.iTotalCount = total;
    resp->pData = out;
    answerBlock(JOB_QUERY, session, SUB_SEARCH_LIST, serverId, 0, userData, 0, resp, 1);
    return 0;
}

/* ---- one user or group: a user that is not there answers with no record ---- */
static int userInfo(void *session, const UcfgUser *request, void *userData)
{
    if (!request || !sessionValid(session)) return RESULT_E_NOTFOUND;
    pthread_mutex_lock(&lock);
    int i = findUser(request->sId);
    void *block = i < 0 ? NULL : userBlock(&users[i]);
    pthread_mutex_unlock(&lock);
    answerBlock(JOB_QUERY, session, SUB_USER_USERINFO, request->sId, 0, userData, 0, block, block ? 1 : 0);
    return 0;
}
EXPORT int ManagedLayer_CuGetUserInfo(void *sdk, void *session, const UcfgUser *request) { return userInfo(session, request, NULL); }
EXPORT int ManagedLayer_CuGetUserInfoV2(void *sdk, void *session, const UcfgUser *request, void *userData) { return userInfo(session, request, userData); }

/* The request comes back as the user data: the caller frees it with the answer. */
EXPORT int ManagedLayer_CuGetGroupInfo(void *sdk, void *session, UcfgUserGroup *request)
{
    if (!request || !sessionValid(session)) return RESULT_E_NOTFOUND;
    pthread_mutex_lock(&lock);
    int i = findGroup(request->sId);
    void *block = i < 0 ? NULL : groupBlock(&groups[i]);
    pthread_mutex_unlock(&lock);
    answerBlock(JOB_QUERY, session, SUB_USER_GROUPINFO, request->sId, 0, request, i < 0 ? RESULT_E_NOTFOUND : 0, block, block ? 1 : 0);
    return 0;
}

/* ---- add, modify, delete ---- */
static int saveUser(void *session, UcfgUserInfo *sent, int add)
{
    if (!sent || !sessionValid(session)) return RESULT_E_NOTFOUND;
    int ret = 0; void *block = NULL;
    pthread_mutex_lock(&lock);
    int i = findUser(sent->sId);
    if (add ? (i >= 0 || userCount >= MAX_USERS || !sent->sId[0]) : i < 0) ret = !add ? RESULT_E_NOTFOUND : i >= 0 ? RESULT_E_ALREADYEXIST : RESULT_E_NOTALLOWED;
    else {
        UcfgUserInfo *u = add ? &users[userCount++] : &users[i];
        char password[64];
        memcpy(password, add ? "" : u->sPasswd, add ? 1 : sizeof password);
        if (!add) free(u->pResource);
        *u = *sent;
        if (!sent->bSetPasswd) memcpy(u->sPasswd, password, sizeof password);
        u->bSetPasswd = 0;
        if (add) copy(u->sServerId, serverId, 32);
        u->pResource = copyResources(sent->pResource, sent->iResource);
        if (!u->pResource) u->iResource = 0;
        block = userBlock(u);
    }
    pthread_mutex_unlock(&lock);
    answer(JOB_CONTROL, session, add ? SUB_USER_ADDUSER : SUB_USER_MODUSER, sent->sId, 0, sent, ret, NULL, 0, 0);
    if (block) notifyAllBlock(add ? SUB_USER_ADDUSER : SUB_USER_MODUSER, sent->sId, block, 1);
    return 0;
}
EXPORT int ManagedLayer_CuAddUserInfo(void *sdk, void *session, UcfgUserInfo *user) { return saveUser(session, user, 1); }
EXPORT int ManagedLayer_CuModUserInfo(void *sdk, void *session, UcfgUserInfo *user) { return saveUser(session, user, 0); }

EXPORT int ManagedLayer_CuDelUserInfo(void *sdk, void *session, UcfgUser *user)
{
    if (!user || !sessionValid(session)) return RESULT_E_NOTFOUND;
    pthread_mutex_lock(&lock);
    int i = findUser(user->sId);
    if (i >= 0) { free(users[i].pResource); users[i] = users[--userCount]; }
    pthread_mutex_unlock(&lock);
    if (i >= 0) notifyAll(SUB_USER_DELUSER, user->sId, user, 1, sizeof *user);
    answer(JOB_CONTROL, session, SUB_USER_DELUSER, user->sId, 0, user, i < 0 ? RESULT_E_NOTFOUND : 0, NULL, 0, 0);
    return 0;
}

EXPORT int ManagedLayer_ModfiyUserPassword(void *sdk, void *session, UcfgModPasswd *change)
{
    if (!change || !sessionValid(session)) return RESULT_E_NOTFOUND;
    int ret;
    pthread_mutex_lock(&lock);
    int i = findUser(change->sId);
    if (i < 0) ret = RESULT_E_NOTFOUND;
    else if (strcmp(users[i].sPasswd, change->sPassword)) ret = RESULT_E_NOTALLOWED;
    else { copy(users[i].sPasswd, change->sNewPassword, 64); ret = 0; }
    pthread_mutex_unlock(&lock);
    answer(JOB_CONTROL, session, SUB_USER_MODPASSWD, change->sId, 0, change, ret, NULL, 0, 0);
    return 0;
}

static int saveGroup(void *session, UcfgUserGroupInfo *sent, int add)
{
    if (!sent || !sessionValid(session)) return RESULT_E_NOTFOUND;
    int ret = 0; void *block = NULL;
    pthread_mutex_lock(&lock);
    int i = findGroup(sent->sId);
    if (add ? (i >= 0 || groupCount >= MAX_USERS || !sent->sId[0]) : i < 0) ret = !add ? RESULT_E_NOTFOUND : i >= 0 ? RESULT_E_ALREADYEXIST : RESULT_E_NOTALLOWED;
    else {
        UcfgUserGroupInfo *g = add ? &groups[groupCount++] : &groups[i];
        if (!add) free(g->pResource);
        *g = *sent;
        g->pResource = copyResources(sent->pResource, sent->iResource);
        if (!g->pResource) g->iResource = 0;
        block = groupBlock(g);
    }
    pthread_mutex_unlock(&lock);
    answer(JOB_CONTROL, session, add ? SUB_USER_ADDGROUP : SUB_USER_MODGROUP, sent->sId, 0, sent, ret, NULL, 0, 0);
    if (block) notifyAllBlock(add ? SUB_USER_ADDGROUP : SUB_USER_MODGROUP, sent->sId, block, 1);
    return 0;
}
EXPORT int ManagedLayer_CuAddGroupInfo(void *sdk, void *session, UcfgUserGroupInfo *group) { return saveGroup(session, group, 1); }
EXPORT int ManagedLayer_CuModGroupInfo(void *sdk, void *session, UcfgUserGroupInfo *group) { return saveGroup(session, group, 0); }

/* A group that still holds users or groups is not deleted. */
EXPORT int ManagedLayer_CuDelGroupInfo(void *sdk, void *session, UcfgUserGroup *group)
{
    if (!group || !sessionValid(session)) return RESULT_E_NOTFOUND;
    int ret = 0;
    pthread_mutex_lock(&lock);
    int i = findGroup(group->sId);
    if (i < 0) ret = RESULT_E_NOTFOUND;
    for (int k = 0; k < userCount && !ret; k++) if (!strcmp(users[k].sGroupId, group->sId)) ret = RESULT_E_NOTALLOWED;
    for (int k = 0; k < groupCount && !ret; k++) if (!strcmp(groups[k].sParentId, group->sId)) ret = RESULT_E_NOTALLOWED;
    if (!ret) { free(groups[i].pResource); groups[i] = groups[--groupCount]; }
    pthread_mutex_unlock(&lock);
    if (!ret) notifyAll(SUB_USER_DELGROUP, group->sId, group, 1, sizeof *group);
    answer(JOB_CONTROL, session, SUB_USER_DELGROUP, group->sId, 0, group, ret, NULL, 0, 0);
    return 0;
}

/* ---- online users: a kick-out and an invitation go to the login named by its applier id, the
 * sender hearing the control result ---- */
#define SUB_USER_KICKOUT 0x22007
#define SUB_PU_OPENDIALOG 0x2000C
typedef struct { char sTargetId[32], sDevId[32]; int iTargetApplierId, iReason; char szSourceId[32], sAddr[128]; } Kickout;
typedef struct __attribute__((packed)) { char szID[32]; int iChannelIndex, iStreamIndex, iAVStreamDir, bRecord, iType, iApplierID; char rest[128]; } Invitation;

/* the login of the applier id (and user, when one is named) and the sender's own: 0 when either is not on line */
static int target(void *session, int applier, const char *user, void **to, Command *cmd)
{
    void *handles[MAX_USERS]; char names[MAX_USERS][32], clients[MAX_USERS][32]; int appliers[MAX_USERS], n, from;
    memset(cmd, 0, sizeof *cmd); *to = NULL;
    pthread_mutex_lock(&lock);
    int known = sessionUser(session, cmd->szSourceID, names[0], &from);
    n = known ? sessionsOf(handles, names, clients, appliers, MAX_USERS) : 0;
    for (int i = 0; i < n; i++) if (appliers[i] == applier && (!user || !strcmp(names[i], user))) { *to = handles[i]; copy(cmd->szTargetID, clients[i], 32); }
    pthread_mutex_unlock(&lock);
    cmd->iSize = sizeof *cmd; cmd->iSourceID = from; cmd->iTargetIndex = applier; cmd->iTimeOut = 30000; cmd->stMsgContent.iDataCount = 1;
    return *to != NULL;
}

int ManagedLayer_CuLogout(void *sdk, void *session);

/* The kicked login hears the kick-out command, then is put off line as a logout is (the others hear of it). */
static void *kickOut(void *to) { usleep(200000); ManagedLayer_CuLogout(NULL, to); return NULL; }
EXPORT int ManagedLayer_KickOutUser(void *sdk, void *session, Kickout *kick)
{
    void *to; Command cmd; pthread_t t;
    if (!kick || !target(session, kick->iTargetApplierId, kick->sTargetId, &to, &cmd)) return RESULT_E_NOTFOUND;
    cmd.iSubMethod = SUB_USER_KICKOUT; copy(kick->szSourceId, cmd.szSourceID, 32);
    commandSession(to, &cmd, kick, sizeof *kick);
    if (pthread_create(&t, NULL, kickOut, to) == 0) pthread_detach(t);
    answer(JOB_CONTROL, session, SUB_USER_KICKOUT, kick->sTargetId, kick->iTargetApplierId, NULL, 0, NULL, 0, 0);
    return 0;
}

/* An invitation to watch a channel: the invited login is sent the open-dialog command with the device and channel. */
EXPORT int ManagedLayer_InviteOnlineUser(void *sdk, void *session, Invitation *invite)
{
    void *to; Command cmd;
    if (!invite || !target(session, invite->iApplierID, NULL, &to, &cmd)) return RESULT_E_NOTFOUND;
    cmd.iSubMethod = SUB_PU_OPENDIALOG;
    commandSession(to, &cmd, invite, sizeof *invite);
    /* the result carries the command sent, the invitation, as its content */
    answerSent(JOB_CONTROL, session, SUB_PU_OPENDIALOG, invite->szID, invite->iChannelIndex, NULL, 0, memcpy(malloc(sizeof *invite), invite, sizeof *invite), 1, 1);
    return 0;
}
