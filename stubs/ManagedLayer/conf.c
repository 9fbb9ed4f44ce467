/* Stand-in for ManagedLayer.dll (see server.c): the platform server's conferences (groups with
 * their members, started or stopped) and the instant messages between users and in conferences.
 * A conference is created by a logged-in user, who becomes its first member; the lists and a
 * conference's information answer through the query-result callback, each change through the
 * control-result callback with the caller's buffer back (its handler reads and frees it). A
 * message goes to each session of its receiver (a user, or a conference's members) through the
 * server-notify callback, and back to its sender with the id and time the server gave it. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include "ManagedLayer.h"

#define MAX_CONFS 32
#define MAX_MEMBERS 32
#define MAX_MSGS 256
#define SUB_CONF_LIST 0x1600
#define SUB_CONF_INFO 0x1601
#define SUB_CONF_DEL_LIST 0x1602
#define SUB_CONF_BASEINFO 0x11201
#define SUB_CONF_VOLUME 0x11200
#define SUB_CONF_CREATE 0x22600
#define SUB_IM_MSG 0x22620

typedef struct { ConfBase base; Participator creator; Participator member[MAX_MEMBERS]; int count, deleted; } Conf;
static Conf confs[MAX_CONFS]; static int confCount, nextConf = 1, nextPid = 1; /* a member's id in its conference: the client tells members by it */
/* the messages the server has passed on; the answer to a send points into this store */
static ImMsg msgs[MAX_MSGS]; static int msgCount; static int64_t nextMsg = 1;

static Conf *findConf(const char *raw)
{
    Conf *best = NULL; int bestScore = 0;
    for (int i = 0; i < confCount; i++) {
        int score = idMatch(raw, confs[i].base.szID);
        if (score > bestScore && !confs[i].deleted) { best = &confs[i]; bestScore = score; }
    }
    return best;
}

static int memberOf(Conf *c, const char *user, const char *client)
{
    for (int i = 0; i < c->count; i++)
        if (!strcmp(c->member[i].szID, client) || (user[0] && !strcmp(c->member[i].szUserName, user))) return i; /* devices have no user name */
    return -1;
}

/* the login a session stands for, as a conference member */
static void participatorOf(void *session, Participator *p)
{
    char client[32], user[32]; int applier = 0;
    memset(p, 0, sizeof *p);
    if (!sessionUser(session, client, user, &applier)) return;
    copy(p->szID, client, 32); copy(p->szUserName, user, 64); copy(p->szAliasName, user, 64);
    copy(p->szAddr, "127.0.0.1", 128); p->iApplierID = applier; p->iStatus = 1; p->iVolume = 100;
    p->iAllowedMediaDir = 0xC; p->iPID = nextPid++;
}

EXPORT int ManagedLayer_ConfCreate(void *sdk, void *session, const char *cuId, ConfBase *param)
{
    if (!param) return RESULT_E_FAILED;
    int ret = RESULT_E_NOTFOUND; Participator *creator = NULL; char id[32] = "";
    pthread_mutex_lock(&lock);
    if (sessionValid(session) && confCount < MAX_CONFS) {
        Conf *c = &confs[confCount++]; memset(c, 0, sizeof *c);
        snprintf(param->szID, 32, "CONF_%04d", nextConf++);
        c->base = *param; copy(id, param->szID, 32);
        participatorOf(session, &c->creator);
        c->member[c->count++] = c->creator;
        creator = malloc(sizeof *creator); *creator = c->creator;
        ret = 0;
    }
    pthread_mutex_unlock(&lock);
    answerBlock(JOB_CONTROL, session, SUB_CONF_CREATE, id, 0, param, ret, creator, creator ? 1 : 0);
    return 0;
}

/* eTag, given back: 0 all, 1 those the user is a member of, 2 the others, 3 those it created */
EXPORT int ManagedLayer_CuGetConfList(void *sdk, void *session, int eTag)
{
    char client[32] = "", user[32] = ""; int applier, n = 0;
    pthread_mutex_lock(&lock);
    int known = sessionUser(session, client, user, &applier);
    ConfBase *list = calloc(MAX_CONFS, sizeof *list);
    for (int i = 0; known && i < confCount; i++) {
        Conf *c = &confs[i]; int member = memberOf(c, user, client) >= 0;
        if (c->deleted) continue;
        if (eTag == 0 || (eTag == 1 && member) || (eTag == 2 && !member) || (eTag == 3 && !strcmp(c->creator.szUserName, user))) list[n++] = c->base;
    }
    pthread_mutex_unlock(&lock);
    answerBlock(JOB_QUERY, session, SUB_CONF_LIST, serverId, eTag, NULL, known ? 0 : RESULT_E_NOTFOUND, list, n);
    return 0;
}

EXPORT int ManagedLayer_CuGetDeleteConfList(void *sdk, void *session)
{
    int n = 0;
    pthread_mutex_lock(&lock);
    ConfBase *list = calloc(MAX_CONFS, sizeof *list);
    for (int i = 0; i < confCount; i++) if (confs[i].deleted) list[n++] = confs[i].base;
    pthread_mutex_unlock(&lock);
    answerBlock(JOB_QUERY, session, SUB_CONF_DEL_LIST, serverId, 0, NULL, 0, list, n);
    return 0;
}

/* The conference as a chain of contents: its base, its creator, its members. */
EXPORT int ManagedLayer_CuGetConfInfo(void *sdk, void *session, const char *confId, int iType)
{
    char id[32] = ""; unsigned char *block = NULL;
    pthread_mutex_lock(&lock);
    Conf *c = findConf(confId);
    if (c) {
        copy(id, c->base.szID, 32);
        block = calloc(1, 3 * sizeof(CmdMsgContent) + sizeof(ConfBase) + (1 + c->count) * sizeof(Participator));
        CmdMsgContent *chain = (CmdMsgContent *)block;
        unsigned char *base = block + 3 * sizeof(CmdMsgContent), *creator = base + sizeof(ConfBase), *members = creator + sizeof(Participator);
        memcpy(base, &c->base, sizeof c->base); memcpy(creator, &c->creator, sizeof c->creator);
        memcpy(members, c->member, c->count * sizeof(Participator));
        chain[0] = (CmdMsgContent){ &chain[1], 1, base };
        chain[1] = (CmdMsgContent){ &chain[2], 1, creator };
        chain[2] = (CmdMsgContent){ NULL, c->count, members };
    }
    pthread_mutex_unlock(&lock);
    answerBlock(JOB_QUERY, session, SUB_CONF_INFO, id, iType, NULL, c ? 0 : RESULT_E_NOTFOUND, block, 1);
    return 0;
}

/* A change of conference confId by sub: what it does to the state; the answer carries back the
 * caller's buffer (data, count records). */
static int confChange(void *session, const char *confId, int sub, void *data, int count)
{
    char id[32] = "", client[32] = "", user[32] = ""; int applier, ret = RESULT_E_NOTFOUND;
    pthread_mutex_lock(&lock);
    Conf *c = findConf(confId);
    if (c && sessionUser(session, client, user, &applier)) {
        copy(id, c->base.szID, 32); ret = 0;
        Participator *p = data, me; int self = memberOf(c, user, client);
        if (self >= 0) me = c->member[self];
        switch (sub) {
        case 0x22601: c->deleted = 1; break;                                  /* delete */
        case 0x22602: c->base.iConfStatus = 1; break;                         /* start */
        case 0x22603: c->base.iConfStatus = 0; break;                         /* stop */
        case 0x22604:                                                         /* add members */
            for (int k = 0; k < count; k++) {
                p[k].bSuccess = c->count < MAX_MEMBERS || memberOf(c, p[k].szUserName, p[k].szID) >= 0 ? 0 : RESULT_E_FAILED;
                if (!p[k].bSuccess && memberOf(c, p[k].szUserName, p[k].szID) < 0) { p[k].iPID = nextPid++; c->member[c->count++] = p[k]; }
            }
            if (count > 0) p[0].iListCount = count;
            break;
        case 0x22605:                                                         /* remove members */
            for (int k = 0; k < count; k++) {
                int m = memberOf(c, p[k].szUserName, p[k].szID);
                if (m >= 0) c->member[m] = c->member[--c->count]; else ret = RESULT_E_NOTFOUND;
            }
            break;
        case 0x22606: case SUB_CONF_VOLUME:                                   /* a member's alias, rights or volume */
            for (int k = 0; k < count; k++) {
                int m = memberOf(c, p[k].szUserName, p[k].szID);
                if (m >= 0) c->member[m] = p[k]; else ret = RESULT_E_NOTFOUND;
            }
            break;
        case 0x22609: case 0x2260E:                                           /* join, return */
            if (self < 0 && c->count < MAX_MEMBERS) { participatorOf(session, &c->member[c->count]); self = c->count++; }
            if (self >= 0) c->member[self].iStatus = 1;
            break;
        case 0x2260A:                                                         /* exit */
            if (self >= 0) c->member[self] = c->member[--c->count]; else ret = RESULT_E_NOTFOUND;
            break;
        case 0x2260D:                                                         /* leave for a while */
            if (self >= 0) c->member[self].iStatus = 0; else ret = RESULT_E_NOTFOUND;
            break;
        case SUB_CONF_BASEINFO: {                                             /* name, mode, password */
            ConfBase *b = data; copy(b->szID, c->base.szID, 32); c->base = *b; break;
        }
        default:                                                              /* speaking: a member asks or is asked */
            if (self < 0) ret = RESULT_E_NOTALLOWED;
        }
        /* the other members' sessions hear of it: the conference's base, or the member it touched */
        void *handles[64]; char users[64][32], clients[64][32]; int appliers[64];
        int all = ret ? 0 : sessionsOf(handles, users, clients, appliers, 64);
        size_t size = sub == SUB_CONF_BASEINFO ? sizeof(ConfBase) : sub == 0x22601 || sub == 0x22602 || sub == 0x22603 ? 0 : sizeof(Participator);
        const void *about = sub == SUB_CONF_BASEINFO ? (void *)&c->base : p ? (void *)p : self >= 0 ? (void *)&me : NULL;
        for (int i = 0; i < all; i++) {
            if (handles[i] == session || memberOf(c, users[i], clients[i]) < 0) continue;
            void *copyOf = size && about ? memcpy(malloc(size), about, size) : NULL;
            notifySession(handles[i], sub, client, applier, id, 0, copyOf, copyOf ? 1 : 0);
        }
    }
    pthread_mutex_unlock(&lock);
    answerSent(JOB_CONTROL, session, sub, id, 0, data, ret, NULL, 0, count);
    return 0;
}

EXPORT int ManagedLayer_ConfDelete(void *sdk, void *session, const char *id) { return confChange(session, id, 0x22601, NULL, 0); }
EXPORT int ManagedLayer_ConfStart(void *sdk, void *session, const char *id) { return confChange(session, id, 0x22602, NULL, 0); }
EXPORT int ManagedLayer_ConfStop(void *sdk, void *session, const char *id) { return confChange(session, id, 0x22603, NULL, 0); }
EXPORT int ManagedLayer_ConfAddParticipator(void *sdk, void *session, const char *id, void *list, int count) { return confChange(session, id, 0x22604, list, count); }
EXPORT int ManagedLayer_ConfDelParticipator(void *sdk, void *session, const char *id, void *list, int count) { return confChange(session, id, 0x22605, list, count); }
EXPORT int ManagedLayer_ConfModParticipator(void *sdk, void *session, const char *id, void *list, int count) { return confChange(session, id, 0x22606, list, count); }
EXPORT int ManagedLayer_ConfParticipatorModify(void *sdk, void *session, const char *id, void *info) { return confChange(session, id, 0x22606, info, 1); }
EXPORT int ManagedLayer_ConfParticipatorVolumeChange(void *sdk, void *session, const char *id, void *info) { return confChange(session, id, SUB_CONF_VOLUME, info, 1); }
EXPORT int ManagedLayer_ConfMod(void *sdk, void *session, const char *id, void *base) { return confChange(session, id, SUB_CONF_BASEINFO, base, 1); }
EXPORT int ManagedLayer_ConfJoint(void *sdk, void *session, const char *id, void *join) { return confChange(session, id, 0x22609, join, 1); }
EXPORT int ManagedLayer_ConfExit(void *sdk, void *session, const char *id) { return confChange(session, id, 0x2260A, NULL, 0); }
EXPORT int ManagedLayer_ConfParticipatorLeave(void *sdk, void *session, const char *id) { return confChange(session, id, 0x2260D, NULL, 0); }
EXPORT int ManagedLayer_ConfParticipatorReturn(void *sdk, void *session, const char *id, void *info) { return confChange(session, id, 0x2260E, info, 1); }
/* start: 1 asks to speak, 0 ends it */
EXPORT int ManagedLayer_ConfParticipatorApplySpeak(void *sdk, void *session, const char *id, void *info, int start) { return confChange(session, id, start ? 0x2260B : 0x2260C, info, 1); }
EXPORT int ManagedLayer_ConfParticipatorInviteSpeak(void *sdk, void *session, const char *id, void *info, int start) { return confChange(session, id, start ? 0x22607 : 0x22608, info, 1); }

/* A message (count records) from session to targetId: a user, by name, or a conference. Each
 * session of the receiver but the sender's hears it; the sender's answer points at the server's
 * copies with their ids and time. */
static int sendMessages(void *session, const char *targetId, int index, const ImMsg *sent, int count, void *mark)
{
    if (!targetId || !sent || count <= 0 || count > MAX_MSGS / 4) return RESULT_E_FAILED;
    void *handles[64]; char users[64][32], clients[64][32]; int appliers[64], to[64], n = 0, ret = RESULT_E_NOTFOUND;
    char client[32] = "", user[32] = "", target[32]; int applier = 0;
    ImMsg *stored = NULL;
    copy(target, targetId, 32);
    pthread_mutex_lock(&lock);
    if (sessionUser(session, client, user, &applier)) {
        int all = sessionsOf(handles, users, clients, appliers, 64);
        Conf *c = strncmp(target, "CONF_", 5) ? NULL : findConf(target);
        for (int i = 0; i < all; i++) {
            if (handles[i] == session) continue;
            if (c ? memberOf(c, users[i], clients[i]) >= 0 : !strcmp(users[i], target)) to[n++] = i;
        }
        if (c || userKnown(target)) {
            if (msgCount + count > MAX_MSGS) msgCount = 0;
            stored = &msgs[msgCount]; msgCount += count;
            time_t now = time(NULL); struct tm tm; gmtime_r(&now, &tm);
            for (int k = 0; k < count; k++) {
                stored[k] = sent[k]; stored[k].iMsgID = nextMsg++;
                stored[k].msgSendTime = (WallTime){ tm.tm_year + 1900, tm.tm_mon + 1, tm.tm_mday, tm.tm_hour, tm.tm_min, tm.tm_sec };
            }
            ret = 0;
        }
    }
    for (int i = 0; !ret && i < n; i++) {
        ImMsg *copyOf = malloc(count * sizeof(ImMsg)); memcpy(copyOf, stored, count * sizeof(ImMsg));
        notifySession(handles[to[i]], SUB_IM_MSG, client, applier, target, index, copyOf, count);
    }
    pthread_mutex_unlock(&lock);
    /* the content is the server's store, which the answer's reader finds there after the callback */
    answerStored(session, SUB_IM_MSG, target, index, mark, ret, stored, ret ? 0 : count);
    return 0;
}

EXPORT int ManagedLayer_SendIMMessage(void *sdk, void *session, const char *targetId, int index, const ImMsg *msg, void *mark)
{
    return sendMessages(session, targetId, index, msg, 1, mark);
}

EXPORT int ManagedLayer_SendIMMessage_Combination(void *sdk, void *session, const char *targetId, int index, const ImMsg *msgs, int count, void *mark)
{
    return sendMessages(session, targetId, index, msgs, count, mark);
}
