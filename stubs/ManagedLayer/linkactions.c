/* Stand-in for ManagedLayer.dll (see server.c): the alarm linkage rules the server keeps, its own
 * (the platform's) and each device's. A rule is kept whole, with its event sources, its actions
 * and each action's settings; the list of an owner's rules and one rule answer through the
 * query-result callback, add/modify/delete through the control-result callback with the caller's
 * buffer (its handler reads and frees it). The data file may hold rules of the server's (linkaction
 * lines: one source, one open-dialog action). An event fires the enabled rules one of whose sources
 * it is (events.c). */
#include <stdlib.h>
#include <string.h>
#include "ManagedLayer.h"

#define MAX_RULES 256
#define SUB_LINKACTION_LIST 0x1700
#define SUB_LINKACTION_GET 0x1701
#define SUB_LINKACTION_ADD 0x22700
#define SUB_LINKACTION_SET 0x22701
#define SUB_LINKACTION_DEL 0x22702
#define SOURCE_SIZE 343

typedef struct { char owner[32]; LinkAction *rule; } Rule; /* owner: the server's or a device's id; rule: one block */
static Rule rules[MAX_RULES]; static int ruleCount;

/* the size of an action's settings, by its kind (GARNEMEX_Event_ActionType; the open dialog's is 20480) */
size_t actionSize(int kind)
{
    static const size_t sizes[] = { 0, 40, 40, 600, 44, 36, 96, 512, 292, 72, 80 };
    if (kind == 20480) kind = 10;
    return kind > 0 && kind < (int)(sizeof sizes / sizeof sizes[0]) ? sizes[kind] : 0;
}

/* A rule with its sources, actions and the actions' settings, as one block. */
static LinkAction *ruleBlock(const LinkAction *r)
{
    int sources = r->pSource && r->iSourceCount > 0 ? r->iSourceCount : 0, actions = r->pAction && r->iActionCount > 0 ? r->iActionCount : 0;
    size_t size = sizeof *r + sources * SOURCE_SIZE + actions * sizeof(EventAction);
    for (int i = 0; i < actions; i++) if (r->pAction[i].pAction) size += actionSize(r->pAction[i].iAction);
    LinkAction *b = calloc(1, size);
    unsigned char *p = (unsigned char *)(b + 1);
    *b = *r; b->iSourceCount = sources; b->iActionCount = actions;
    b->pSource = sources ? p : NULL; memcpy(p, r->pSource, sources * SOURCE_SIZE); p += sources * SOURCE_SIZE;
    b->pAction = actions ? (EventAction *)p : NULL; p += actions * sizeof(EventAction);
    for (int i = 0; i < actions; i++) {
        size_t n = r->pAction[i].pAction ? actionSize(r->pAction[i].iAction) : 0;
        b->pAction[i] = r->pAction[i]; b->pAction[i].pAction = n ? p : NULL;
        memcpy(p, r->pAction[i].pAction, n); p += n;
    }
    return b;
}

/* The owner the raw id names: a device, else the server (an empty id too). */
static void owner(const char *raw, char *id)
{
    if (!deviceId(raw, id)) copy(id, serverId, 32);
}

static int findRule(const char *id, const char *name)
{
    for (int i = 0; i < ruleCount; i++) if (!strcmp(rules[i].owner, id) && !strncmp(rules[i].rule->stBase.szName, name, 64)) return i;
    return -1;
}

EXPORT int ManagedLayer_EventGetPuLinkActionList(void *sdk, void *session, const char *raw)
{
    LinkBase list[MAX_RULES]; char id[32]; int n = 0;
    pthread_mutex_lock(&lock);
    owner(raw, id);
    for (int i = 0; i < ruleCount; i++) if (!strcmp(rules[i].owner, id)) list[n++] = rules[i].rule->stBase;
    pthread_mutex_unlock(&lock);
    answer(JOB_QUERY, session, SUB_LINKACTION_LIST, id, 0, NULL, 0, list, n, sizeof(LinkBase));
    return 0;
}

EXPORT int ManagedLayer_EventGetPuLinkAction(void *sdk, void *session, const char *raw, const LinkBase *which)
{
    if (!which) return RESULT_E_NOTFOUND;
    char id[32]; void *block = NULL;
    pthread_mutex_lock(&lock);
    owner(raw, id);
    int i = findRule(id, which->szName);
    if (i >= 0) block = ruleBlock(rules[i].rule);
    pthread_mutex_unlock(&lock);
    answerBlock(JOB_QUERY, session, SUB_LINKACTION_GET, id, 0, NULL, block ? 0 : RESULT_E_NOTFOUND, block, 1);
    return 0;
}

/* add: a new name; modify: a rule of that name */
static int saveRule(void *session, const char *raw, LinkAction *sent, int add)
{
    if (!sent || !sessionValid(session)) return RESULT_E_NOTFOUND;
    char id[32]; int ret = 0;
    pthread_mutex_lock(&lock);
    owner(raw, id);
    int i = findRule(id, sent->stBase.szName);
    if (add && (i >= 0 || ruleCount >= MAX_RULES || !sent->stBase.szName[0])) ret = i >= 0 ? RESULT_E_ALREADYEXIST : RESULT_E_NOTALLOWED;
    else if (!add && i < 0) ret = RESULT_E_NOTFOUND;
    else {
        if (add) { i = ruleCount++; copy(rules[i].owner, id, 32); } else free(rules[i].rule);
        rules[i].rule = ruleBlock(sent);
    }
    pthread_mutex_unlock(&lock);
    answer(JOB_CONTROL, session, add ? SUB_LINKACTION_ADD : SUB_LINKACTION_SET, id, 0, sent, ret, NULL, 0, 0);
    return 0;
}
EXPORT int ManagedLayer_EventAddLinkAction(void *sdk, void *session, LinkAction *rule) { return saveRule(session, "", rule, 1); }
EXPORT int ManagedLayer_EventModLinkAction(void *sdk, void *session, LinkAction *rule) { return saveRule(session, "", rule, 0); }
EXPORT int ManagedLayer_EventAddPuLinkAction(void *sdk, void *session, const char *id, LinkAction *rule) { return saveRule(session, id, rule, 1); }
EXPORT int ManagedLayer_EventSetPuLinkAction(void *sdk, void *session, const char *id, LinkAction *rule) { return saveRule(session, id, rule, 0); }

EXPORT int ManagedLayer_EventDelPuLinkAction(void *sdk, void *session, const char *raw, LinkBase *which)
{
    if (!which || !sessionValid(session)) return RESULT_E_NOTFOUND;
    char id[32];
    pthread_mutex_lock(&lock);
    owner(raw, id);
    int i = findRule(id, which->szName);
    if (i >= 0) { free(rules[i].rule); rules[i] = rules[--ruleCount]; }
    pthread_mutex_unlock(&lock);
    answer(JOB_CONTROL, session, SUB_LINKACTION_DEL, id, 0, which, i < 0 ? RESULT_E_NOTFOUND : 0, NULL, 0, 0);
    return 0;
}

/* Copies of the enabled rules one of whose sources is the event's (its type, id and index; a source
 * with no id, as a rule for all devices has, is any device's). */
int firedRules(const EventSource *ev, LinkAction **out, int most)
{
    int n = 0;
    pthread_mutex_lock(&lock);
    for (int i = 0; i < ruleCount && n < most; i++) {
        const LinkAction *r = rules[i].rule; const EventSource *s = r->pSource;
        for (int k = 0; r->stBase.bEnable && k < r->iSourceCount; k++, s++)
            if (s->iEventType == ev->iEventType && s->iSubDevIdx == ev->iSubDevIdx && (!s->szID[0] || !strncmp(s->szID, ev->szID, 32))) { out[n++] = ruleBlock(r); break; }
    }
    pthread_mutex_unlock(&lock);
    return n;
}

/* linkaction name device-id event-type index user channel media-direction: a rule of the server's
 * whose one source is the device's event and whose one action opens the channel for the user */
int loadLinkAction(char **t, int n)
{
    if (strcmp(t[0], "linkaction") || n < 8 || ruleCount >= MAX_RULES) return 0;
    EventSource source = { 0 };
    struct __attribute__((packed)) { char szID[32]; int iChannelIndex, iStreamIndex, iAVStreamDir, bRecord; char szUserID[32]; } dialog = { "" };
    EventAction action = { 20480, 1, 0, 0, &dialog };
    LinkAction rule; memset(&rule, 0, sizeof rule);
    copy(rule.stBase.szName, t[1], 64); rule.stBase.bEnable = 1; rule.stBase.stBegin.iYear = 1970; rule.stBase.stEnd.iYear = 9999;
    rule.stBase.stBegin.iMonth = rule.stBase.stBegin.iDay = rule.stBase.stEnd.iMonth = rule.stBase.stEnd.iDay = 1;
    source.iEventType = atoi(t[3]); copy(source.szID, t[2], 32); source.iSubDevIdx = atoi(t[4]); copy(source.szDevID, t[2], 32);
    copy(dialog.szID, t[2], 32); dialog.iChannelIndex = atoi(t[6]); dialog.iStreamIndex = -1; dialog.iAVStreamDir = atoi(t[7]); copy(dialog.szUserID, t[5], 32);
    rule.iSourceCount = 1; rule.pSource = &source; rule.iActionCount = 1; rule.pAction = &action;
    copy(rules[ruleCount].owner, serverId, 32); rules[ruleCount++].rule = ruleBlock(&rule);
    return 1;
}
