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
#define SUB_CONF_START 0x22602
#define SUB_CONF_ADD 0x22604
#define SUB_INVITE_SPEAK 0x22607
#define SUB_APPLY_SPEAK 0x2260B
#define SUB_LEAVE 0x2260D
#define MODE_CHAIRMAN 1
#define MODE_JOIN_PASSWORD 0x10
#define MODE_JOIN_FREE 0x20
#define MODE_AUTOAGREE 0x80
#define POWER_ADMIN 1
#define SDIR_SEND 4
enum { ST_OFFLINE, ST_LEAVED, ST_INSEAT, ST_SPEAKING };
#define MAX_ASKS 32
#define SUB_OWN_ALIAS (0x22606 | 0x1000000) /* a member's modify of its own alias */

typedef struct { ConfBase base; Participator creator; Participator member[MAX_MEMBERS]; int count, deleted, nextPid; } Conf;
static Conf confs[MAX_CONFS]; static int confCount, nextConf = 1;
/* the messages the server has passed on; the answer to a send points into this store */
static ImMsg msgs[MAX_MSGS]; static int msgCount; static int64_t nextMsg = 1;
/* who sent each kept message, to which conference or user, when (the history search reads them) */
typedef struct { char conf[32], sendUser[32], sendDev[32], recvUser[32], recvDev[32]; time_t at; int order; } MsgMeta;
static MsgMeta meta[MAX_MSGS];

static Conf *findConf(const char *raw)
{
    Conf *best = NULL; int bestScore = 0;
    for (int i = 0; i < confCount; i++) {
        int score = idMatch(raw, confs[i].base.szID);
        if (score > bestScore && !confs[i].deleted) { best = &confs[i]; bestScore = score; }
    }
    return best;
}

/* a member by its user name (a login's user), or a device by its id */
static int memberOf(Conf *c, const char *user, const char *id)
{
    for (int i = 0; i < c->count; i++)
        if (user && user[0] ? !strcmp(c->member[i].szUserName, user) : !strcmp(c->member[i].szID, id)) return i;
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
    p->iAllowedMediaDir = 0xC;
}

/* a new member: the server numbers each member of a conference (its PID) */
static Participator *addMember(Conf *c, const Participator *p)
{
    Participator *m = &c->member[c->count++];
    *m = *p; m->iPID = ++c->nextPid;
    return m;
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
        c->creator.iPower = POWER_ADMIN;
        c->creator = *addMember(c, &c->creator);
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

/* Each session of a member of c (the actor's too) hears of a change: sub, about the record given. */
static void notifyMembers(Conf *c, int sub, const char *client, int applier, const void *about, size_t size)
{
    void *handles[64]; char users[64][32], clients[64][32]; int appliers[64];
    int all = sessionsOf(handles, users, clients, appliers, 64);
    for (int i = 0; i < all; i++) {
        if (memberOf(c, users[i], clients[i]) < 0) continue;
        void *copyOf = size && about ? memcpy(malloc(size), about, size) : NULL;
        notifySession(handles[i], sub, client, applier, c->base.szID, 0, copyOf, copyOf ? 1 : 0);
    }
}

/* A question the server puts to a login by a command (a member asked to join or to speak, an
 * admin asked to let a member speak); the asker's call is answered when its last question is. */
typedef struct { int used, sub, waiting, count, ret; void *asker, *userData; char conf[32]; Participator *list; } Ask;
typedef struct { int used, ask, item, cmd; char conf[32]; Participator who; } Question;
static Ask asks[MAX_ASKS]; static Question questions[MAX_ASKS];

static int newAsk(void *asker, int sub, const char *conf, void *userData, Participator *list, int count)
{
    for (int i = 0; i < MAX_ASKS; i++) if (!asks[i].used) {
        asks[i] = (Ask){ 1, sub, 0, count, 0, asker, userData, "", list };
        copy(asks[i].conf, conf, 32); return i;
    }
    return -1;
}

/* Asks the login of to's user (the one its id and applier name, else any) by command cmd about
 * the member who of conference c: its question carries who, or the conference for an invitation
 * or the start; 0 when no login of the user is on line. */
static int askLogin(Conf *c, int cmd, const Participator *to, const Participator *who, int ask, int item, const char *source, int sourceIndex)
{
    void *handles[64], *login = NULL; char users[64][32], clients[64][32]; int appliers[64], slot = -1;
    int all = sessionsOf(handles, users, clients, appliers, 64);
    for (int pass = 0; pass < 2 && !login; pass++)
        for (int i = 0; i < all && !login; i++)
            if (!strcmp(users[i], to->szUserName) && (pass || (!strcmp(clients[i], to->szID) && appliers[i] == to->iApplierID))) login = handles[i];
    for (int i = 0; i < MAX_ASKS && slot < 0 && login; i++) if (!questions[i].used) slot = i;
    if (slot < 0) return 0;
    questions[slot] = (Question){ 1, ask, item, cmd, "", *who };
    copy(questions[slot].conf, c->base.szID, 32);
    if (ask >= 0) asks[ask].waiting++;
    Command q; memset(&q, 0, sizeof q);
    q.iSize = sizeof q; q.iSubMethod = cmd; q.iTimeOut = 30000; copy(q.szSourceID, source, 32); q.iSourceID = sourceIndex;
    copy(q.szTargetID, c->base.szID, 32); q.pUserData = (void *)(intptr_t)(slot + 1); q.stMsgContent.iDataCount = 1;
    if (cmd == SUB_CONF_ADD || cmd == SUB_CONF_START) commandSession(login, &q, &c->base, sizeof c->base);
    else commandSession(login, &q, who, sizeof *who);
    return 1;
}

/* the asker's answer, once the lock is let go */
static void answerAsk(Ask a)
{
    if (a.used) answerSent(JOB_CONTROL, a.asker, a.sub, a.conf, 0, a.list, a.ret, NULL, 0, a.count);
}

/* A login's answer to the server's question (CuAfterCuCommand): it joins, speaks or stays out. */
int confAnswer(void *session, const Command *cmd, const EventSessionCmd *reply)
{
    int slot = (int)(intptr_t)cmd->pUserData - 1, result = reply ? reply->iResult : RESULT_E_FAILED;
    char client[32] = "", user[32] = ""; int applier = 0;
    Ask done = { 0 };
    pthread_mutex_lock(&lock);
    Question q = slot >= 0 && slot < MAX_ASKS ? questions[slot] : (Question){ 0 };
    if (!q.used || q.cmd != cmd->iSubMethod) { pthread_mutex_unlock(&lock); return RESULT_E_NOTFOUND; }
    questions[slot].used = 0;
    sessionUser(session, client, user, &applier);
    Conf *c = findConf(q.conf);
    int m = c ? memberOf(c, q.who.szUserName, q.who.szID) : -1;
    if (c && !result) {
        if (q.cmd == SUB_CONF_ADD && m < 0 && c->count < MAX_MEMBERS) {
            /* the login that accepted is the member */
            Participator *p = addMember(c, &q.who); m = c->count - 1;
            copy(p->szID, client, 32); p->iApplierID = applier; copy(p->szAddr, "127.0.0.1", 128);
            if (!p->szAliasName[0]) copy(p->szAliasName, user, 64);
        }
        if (m >= 0) c->member[m].iStatus = q.cmd == SUB_CONF_ADD ? (c->base.iConfStatus ? ST_INSEAT : ST_LEAVED) : q.cmd == SUB_CONF_START ? ST_INSEAT : ST_SPEAKING;
        if (m >= 0 && c->member[m].iStatus == ST_SPEAKING) c->member[m].iAllowedMediaDir |= SDIR_SEND; /* a speaker's voice goes out */
    } else if (c && m >= 0 && q.cmd == SUB_CONF_START) c->member[m].iStatus = ST_LEAVED;
    /* the members hear the answer: who joined, who took a seat or stayed away, who speaks */
    if (c && m >= 0 && (!result || q.cmd == SUB_CONF_START))
        notifyMembers(c, q.cmd == SUB_CONF_START ? SUB_LEAVE : q.cmd, client, applier, &c->member[m], sizeof(Participator));
    if (q.ask >= 0 && asks[q.ask].used) {
        Ask *a = &asks[q.ask];
        if (a->sub == SUB_CONF_ADD) { a->list[q.item].bSuccess = result; if (m >= 0) a->list[q.item].iStatus = c->member[m].iStatus; }
        else a->ret = result;
        if (--a->waiting == 0) { done = *a; a->used = 0; }
    }
    pthread_mutex_unlock(&lock);
    answerAsk(done);
    return 0;
}

/* A change of conference confId by sub: what it does to the state; the answer carries back the
 * caller's buffer (data, count records), at once or once the logins it asked have answered. */
static int confChange(void *session, const char *confId, int sub, void *data, int count)
{
    int own = sub == SUB_OWN_ALIAS; if (own) sub = 0x22606;
    char id[32] = "", client[32] = "", user[32] = ""; int applier, ret = RESULT_E_NOTFOUND, ask = -1;
    pthread_mutex_lock(&lock);
    Conf *c = findConf(confId);
    if (c && sessionUser(session, client, user, &applier)) {
        copy(id, c->base.szID, 32); ret = 0;
        Participator *p = data; int self = memberOf(c, user, client), touched = -1;
        switch (sub) {
        case 0x22601: c->deleted = 1; break;                                  /* delete */
        case SUB_CONF_START:                                                  /* the members' logins are asked to take their seats */
            c->base.iConfStatus = 1;
            for (int i = 0; i < c->count; i++) {
                Participator *m = &c->member[i]; int online = 0;
                if (i == self) m->iStatus = ST_INSEAT;
                else if (!strncmp(m->szID, "PU_", 3)) m->iStatus = findDeviceChannel(m->szID, -1, &online) && online ? ST_INSEAT : ST_OFFLINE;
                else if (!askLogin(c, SUB_CONF_START, m, m, -1, i, client, applier)) m->iStatus = ST_OFFLINE;
            }
            if (self >= 0) notifyMembers(c, SUB_LEAVE, client, applier, &c->member[self], sizeof *p); /* the starter is seated */
            break;
        case 0x22603:                                                         /* stop: no one is seated */
            c->base.iConfStatus = 0;
            for (int i = 0; i < c->count; i++) if (c->member[i].iStatus > ST_LEAVED) c->member[i].iStatus = ST_LEAVED;
            break;
        case SUB_CONF_ADD:                                                    /* add members: a user's login on line is asked */
            ask = newAsk(session, sub, id, data, p, count);
            for (int k = 0; k < count; k++) {
                int m = memberOf(c, p[k].szUserName, p[k].szID), online = 0;
                p[k].bSuccess = m >= 0 || c->count < MAX_MEMBERS ? 0 : RESULT_E_FAILED;
                if (m >= 0 || p[k].bSuccess || (p[k].szUserName[0] && askLogin(c, SUB_CONF_ADD, &p[k], &p[k], ask, k, client, applier))) continue;
                /* a device, or a user with no login on line, is a member at once */
                if (p[k].szUserName[0]) p[k].iStatus = ST_OFFLINE;
                else p[k].iStatus = findDeviceChannel(p[k].szID, -1, &online) && online ? (c->base.iConfStatus ? ST_INSEAT : ST_LEAVED) : ST_OFFLINE;
                if (!p[k].szAliasName[0]) copy(p[k].szAliasName, p[k].szUserName[0] ? p[k].szUserName : p[k].szID, 64);
                p[k] = *addMember(c, &p[k]);
                notifyMembers(c, sub, client, applier, &p[k], sizeof *p);
            }
            if (count > 0) p[0].iListCount = count;
            break;
        case 0x22605:                                                         /* remove members */
            for (int k = 0; k < count; k++) {
                int m = memberOf(c, p[k].szUserName, p[k].szID);
                if (m < 0) { ret = RESULT_E_NOTFOUND; continue; }
                notifyMembers(c, sub, client, applier, &c->member[m], sizeof *p);
                c->member[m] = c->member[--c->count];
            }
            break;
        case 0x22606: case SUB_CONF_VOLUME:                                   /* a member's alias (its own), rights or volume */
            for (int k = 0; k < count; k++) {
                int m = memberOf(c, p[k].szUserName, p[k].szID);
                if (m < 0) { ret = RESULT_E_NOTFOUND; continue; }
                if (sub == SUB_CONF_VOLUME) c->member[m].iVolume = p[k].iVolume;
                else copy(c->member[m].szAliasName, p[k].szAliasName, 64);
                if (sub == 0x22606 && !own) { c->member[m].iAllowedMediaDir = p[k].iAllowedMediaDir; c->member[m].iPower = p[k].iPower; }
                touched = m;
            }
            break;
        case 0x22609: case 0x2260E: {                                         /* join, return */
            const char *password = sub == 0x22609 && data ? data : "";
            if (self < 0 && !(c->base.iMode & (MODE_JOIN_PASSWORD | MODE_JOIN_FREE))) { ret = RESULT_E_NOTALLOWED; break; }
            if (self < 0 && (c->base.iMode & MODE_JOIN_PASSWORD) && strncmp(password, c->base.szPassword, 64)) { ret = RESULT_E_AUTHORIZE_FAILED; break; }
            if (self < 0 && c->count < MAX_MEMBERS) { Participator me; participatorOf(session, &me); addMember(c, &me); self = c->count - 1; }
            if (self >= 0) { c->member[self].iStatus = c->base.iConfStatus ? ST_INSEAT : ST_LEAVED; touched = self; }
            break;
        }
        case 0x2260A:                                                         /* exit */
            if (self < 0) { ret = RESULT_E_NOTFOUND; break; }
            notifyMembers(c, sub, client, applier, &c->member[self], sizeof *p);
            c->member[self] = c->member[--c->count];
            break;
        case SUB_LEAVE:                                                       /* leave for a while */
            if (self >= 0) { c->member[self].iStatus = ST_LEAVED; touched = self; } else ret = RESULT_E_NOTFOUND;
            break;
        case SUB_CONF_BASEINFO: {                                             /* name, mode, password */
            ConfBase *b = data; copy(b->szID, c->base.szID, 32); c->base = *b; break;
        }
        case SUB_APPLY_SPEAK: case SUB_INVITE_SPEAK: {                        /* to speak: asked of an admin, or of the member */
            int m = p ? memberOf(c, p->szUserName, p->szID) : -1, chair = c->base.iMode & MODE_CHAIRMAN;
            if (self < 0 || m < 0) { ret = RESULT_E_NOTALLOWED; break; }
            if (sub == SUB_INVITE_SPEAK && strncmp(c->member[m].szID, "PU_", 3)) {
                ask = newAsk(session, sub, id, data, p, count);
                if (!askLogin(c, sub, &c->member[m], &c->member[m], ask, 0, client, applier)) ret = RESULT_E_NOTFOUND;
            } else if (sub == SUB_APPLY_SPEAK && chair && !(c->base.iMode & MODE_AUTOAGREE) && !(c->member[self].iPower & POWER_ADMIN)) {
                ask = newAsk(session, sub, id, data, p, count); ret = RESULT_E_NOTFOUND;
                for (int i = 0; i < c->count && ret; i++)
                    if ((c->member[i].iPower & POWER_ADMIN) && askLogin(c, sub, &c->member[i], &c->member[self], ask, 0, client, applier)) ret = 0;
            } else { c->member[m].iStatus = ST_SPEAKING; c->member[m].iAllowedMediaDir |= SDIR_SEND; touched = m; }
            break;
        }
        default: {                                                            /* a member ends its turn, or is ended */
            int m = p ? memberOf(c, p->szUserName, p->szID) : -1;
            if (self < 0) { ret = RESULT_E_NOTALLOWED; break; }
            touched = m < 0 ? self : m;
            if (c->member[touched].iStatus == ST_SPEAKING) c->member[touched].iStatus = ST_INSEAT;
            if (c->base.iMode & MODE_CHAIRMAN && !(c->member[touched].iPower & POWER_ADMIN)) c->member[touched].iAllowedMediaDir &= ~SDIR_SEND; /* the chair takes the floor back */
        }
        }
        /* the members hear of it: the conference's base, its end, or the member it touched */
        if (!ret && sub == SUB_CONF_BASEINFO) notifyMembers(c, sub, client, applier, &c->base, sizeof c->base);
        else if (!ret && (sub == 0x22601 || sub == 0x22603)) notifyMembers(c, sub, client, applier, NULL, 0);
        else if (!ret && touched >= 0) notifyMembers(c, sub, client, applier, &c->member[touched], sizeof *p);
    }
    Ask done = { 0 };
    if (ask >= 0 && (ret || asks[ask].waiting == 0)) { done = asks[ask]; done.ret = done.ret ? done.ret : ret; asks[ask].used = 0; }
    pthread_mutex_unlock(&lock);
    answerAsk(done);
    if (ask == -1) answerSent(JOB_CONTROL, session, sub, id, 0, data, ret, NULL, 0, count);
    return 0;
}

EXPORT int ManagedLayer_ConfDelete(void *sdk, void *session, const char *id) { return confChange(session, id, 0x22601, NULL, 0); }
EXPORT int ManagedLayer_ConfStart(void *sdk, void *session, const char *id) { return confChange(session, id, 0x22602, NULL, 0); }
EXPORT int ManagedLayer_ConfStop(void *sdk, void *session, const char *id) { return confChange(session, id, 0x22603, NULL, 0); }
EXPORT int ManagedLayer_ConfAddParticipator(void *sdk, void *session, const char *id, void *list, int count) { return confChange(session, id, 0x22604, list, count); }
EXPORT int ManagedLayer_ConfDelParticipator(void *sdk, void *session, const char *id, void *list, int count) { return confChange(session, id, 0x22605, list, count); }
EXPORT int ManagedLayer_ConfModParticipator(void *sdk, void *session, const char *id, void *list, int count) { return confChange(session, id, 0x22606, list, count); }
EXPORT int ManagedLayer_ConfParticipatorModify(void *sdk, void *session, const char *id, void *info) { return confChange(session, id, SUB_OWN_ALIAS, info, 1); }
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
                MsgMeta *m = &meta[stored + k - msgs]; memset(m, 0, sizeof *m);
                copy(m->sendUser, user, 32); copy(m->sendDev, client, 32); m->at = now; m->order = count > 1 ? (k == count - 1 ? -1 : k + 1) : 0;
                if (c) copy(m->conf, c->base.szID, 32); else copy(m->recvUser, target, 32);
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

/* A member's default conference (a user's by its account, a device's by its id): kept by the
 * server, marked on the member in each conference (iTag's default bit), the members hearing it. */
#define SUB_CONF_DEFAULT 0x11202
#define TAG_DEFAULT 2
static char defaults[64][2][32]; static int defaultCount;

EXPORT int ManagedLayer_SetConfParticipatorDefaultConf(void *sdk, void *session, const char *target, const ConfBase *conf, int set)
{
    char client[32], user[32], id[32] = "", to[32]; int applier, ret = RESULT_E_NOTFOUND, d;
    copy(to, target, 32);
    pthread_mutex_lock(&lock);
    if (sessionUser(session, client, user, &applier) && (!set || (conf && findConf(conf->szID)))) {
        if (set) copy(id, findConf(conf->szID)->base.szID, 32);
        for (d = 0; d < defaultCount && strcmp(defaults[d][0], to); d++) ;
        if (d == defaultCount && defaultCount < 64) copy(defaults[defaultCount++][0], to, 32);
        if (d < defaultCount) copy(defaults[d][1], id, 32);
        for (int i = 0; i < confCount; i++) {
            Conf *c = &confs[i]; int m = strncmp(to, "PU_", 3) ? memberOf(c, to, "") : memberOf(c, "", to);
            if (c->deleted || m < 0) continue;
            int tag = !strcmp(c->base.szID, id) ? c->member[m].iTag | TAG_DEFAULT : c->member[m].iTag & ~TAG_DEFAULT;
            if (tag == c->member[m].iTag) continue;
            c->member[m].iTag = tag;
            notifyMembers(c, 0x22606, client, applier, &c->member[m], sizeof(Participator));
        }
        ret = 0;
    }
    pthread_mutex_unlock(&lock);
    answerBlock(JOB_CONTROL, session, SUB_CONF_DEFAULT, to, 0, (void *)conf, ret, NULL, 0);
    return 0;
}

EXPORT int ManagedLayer_CuGetConfParticipatorDefaultConf(void *sdk, void *session, const char *target)
{
    char to[32]; ConfBase *found = NULL;
    copy(to, target, 32);
    pthread_mutex_lock(&lock);
    for (int d = 0; d < defaultCount; d++) {
        Conf *c = strcmp(defaults[d][0], to) || !defaults[d][1][0] ? NULL : findConf(defaults[d][1]);
        if (c) found = memcpy(malloc(sizeof *found), &c->base, sizeof *found);
    }
    pthread_mutex_unlock(&lock);
    answerBlock(JOB_QUERY, session, SUB_CONF_DEFAULT, to, 0, NULL, 0, found, found ? 1 : 0);
    return 0;
}

/* The history search (ConfSearchHistoryMsg): the kept messages the filter picks (a conference's,
 * or those between two users; a sender; a time range), oldest first, a page at a time, as search
 * records whose ids point into the answer's own block. */
#define SEARCH_IMMSG 9
#define FO_SINGLE_MSG 0x10
#define FO_CONF_MSG 0x20
#define FP_MUTUAL 0x04
typedef struct __attribute__((packed)) { int iOption; int64_t iStartTime, iEndTime; int iMsgType, iHasBeenRecv; char szConfID[32], szSendUserID[32], szSendDevID[32], szRecvUserID[32], szRecvDevID[32], stMsgContent[256]; } ImFilter;
typedef struct __attribute__((packed)) { char *szSendDevID, *szSendUserID, *szConfID, *szRecvDevID, *szRecvUserID, *szReserved; int iHasBeenRecv, iCombMsgOrder; ImMsg stMsg; } ImRecord;

static int picked(const ImFilter *f, const MsgMeta *m)
{
    int mutual = f->iOption & FP_MUTUAL;
    if ((f->iOption & FO_CONF_MSG) && (!m->conf[0] || (f->szConfID[0] && strcmp(f->szConfID, m->conf)))) return 0;
    if ((f->iOption & FO_SINGLE_MSG) && m->conf[0]) return 0;
    if (f->iStartTime && m->at < f->iStartTime) return 0;
    if (f->iEndTime && m->at > f->iEndTime) return 0;
    if (m->conf[0]) return !f->szSendUserID[0] || !strcmp(f->szSendUserID, m->sendUser);
    if (f->szSendUserID[0] && strcmp(f->szSendUserID, m->sendUser) && !(mutual && !strcmp(f->szSendUserID, m->recvUser))) return 0;
    if (f->szRecvUserID[0] && strcmp(f->szRecvUserID, m->recvUser) && !(mutual && !strcmp(f->szRecvUserID, m->sendUser))) return 0;
    return 1;
}

EXPORT int ManagedLayer_ConfSearchHistoryMsg(void *sdk, void *session, const SearchRequest *request, void *userData)
{
    if (!request || !sessionValid(session)) return RESULT_E_NOTFOUND;
    const ImFilter *f = (const ImFilter *)request->pData;
    int first = request->stSearchInfo.iPosition, most = request->stSearchInfo.iCount, total = 0, n = 0;
    SearchResponse *resp = calloc(1, sizeof *resp + MAX_MSGS * (sizeof(ImRecord) + 5 * 32));
    ImRecord *out = (ImRecord *)(resp + 1); char *ids = (char *)(out + MAX_MSGS);
    pthread_mutex_lock(&lock);
    for (int i = 0; i < msgCount; i++) {
        if (!picked(f, &meta[i])) continue;
        if (total++ < first || (most > 0 && n >= most)) continue;
        ImRecord *r = &out[n]; char *id = ids + n++ * 5 * 32; const MsgMeta *m = &meta[i];
        const char *fields[5] = { m->sendDev, m->sendUser, m->conf, m->recvDev, m->recvUser };
        for (int k = 0; k < 5; k++) copy(id + k * 32, fields[k], 32);
        r->szSendDevID = id; r->szSendUserID = id + 32; r->szConfID = id + 64; r->szRecvDevID = id + 96; r->szRecvUserID = id + 128;
        r->iHasBeenRecv = 1; r->iCombMsgOrder = m->order; r->stMsg = msgs[i];
    }
    pthread_mutex_unlock(&lock);
    resp->stSearchInfo.iType = SEARCH_IMMSG; resp->stSearchInfo.iPosition = first;
    resp->stSearchInfo.iCount = n; resp->stSearchInfo.iTotalCount = total;
    resp->iCount = n; resp->pData = out;
    answerBlock(JOB_QUERY, session, SUB_SEARCH_LIST, f->szConfID[0] ? f->szConfID : serverId, 0, userData, 0, resp, 1);
    return 0;
}
