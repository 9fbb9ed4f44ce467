/* Stand-in for ManagedLayer.dll (see server.c): the server's events. Each event the server sees (a
 * device going off or on line, a user's login or logout, an NRU deleted) or a device raises (the
 * data file's `event` lines, each at its time: seconds after the first login, counted again when
 * the device comes back from a reboot) goes to the sessions as notice 196609 with a
 * GARNEMEX_Event_Source, and fires the kept linkage rules one of whose sources it is
 * (linkactions.c): an open-dialog action goes as notice 196608 (GARNEMEX_Event_LinkAction_Notify:
 * the rule's sources and that action) to the sessions of the user it names; every other action is
 * logged as done (logs.c). */
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include <unistd.h>
#include "ManagedLayer.h"

#define SUB_LINKACTION_NOTIFY 0x30000
#define SUB_EVENT_NOTIFY 0x30001
#define ACTION_OPEN_DIALOG 20480
#define MAX_EVENTS 64
#define MAX_FIRED 64
#define REBOOT_SECONDS 8

#pragma pack(push, 1)
typedef struct { int iSourceCount; void *pSource; int iActionCount; EventAction *pAction; } LinkNotify;
typedef struct { char szID[32]; int iChannelIndex, iStreamIndex, iAVStreamDir, bRecord; char szUserID[32]; } OpenDialog;
#pragma pack(pop)

/* a device's event of the data file: when it is due (0: not yet counted) and whether it was raised */
typedef struct { int seconds, type, index, raised; char device[32]; time_t due; } Planned;
static Planned planned[MAX_EVENTS]; static int plannedCount;
static pthread_mutex_t eventLock = PTHREAD_MUTEX_INITIALIZER;
static int started;

/* event seconds-after-first-login device-id event-type index */
int loadEvent(char **t, int n)
{
    if (strcmp(t[0], "event") || n < 5 || plannedCount >= MAX_EVENTS) return 0;
    Planned *p = &planned[plannedCount++]; memset(p, 0, sizeof *p);
    p->seconds = atoi(t[1]); copy(p->device, t[2], 32); p->type = atoi(t[3]); p->index = atoi(t[4]);
    return 1;
}

/* The sessions of the user the action names hear the rule's sources and the action. */
static void openDialog(const LinkAction *rule, const EventAction *action, const EventSource *ev)
{
    void *handles[64]; char users[64][32], clients[64][32]; int appliers[64];
    const OpenDialog *dialog = action->pAction;
    size_t sources = rule->iSourceCount * sizeof(EventSource), size = sizeof(LinkNotify) + sources + sizeof(EventAction) + sizeof(OpenDialog);
    pthread_mutex_lock(&lock);
    int n = sessionsOf(handles, users, clients, appliers, 64);
    pthread_mutex_unlock(&lock);
    for (int i = 0; i < n; i++) {
        if (strncmp(users[i], dialog->szUserID, 32)) continue;
        unsigned char *b = calloc(1, size);
        LinkNotify *notice = (LinkNotify *)b;
        notice->iSourceCount = rule->iSourceCount; notice->pSource = b + sizeof *notice;
        memcpy(notice->pSource, rule->pSource, sources);
        notice->iActionCount = 1; notice->pAction = (EventAction *)(b + sizeof *notice + sources);
        *notice->pAction = *action; notice->pAction->pAction = notice->pAction + 1;
        memcpy(notice->pAction->pAction, dialog, sizeof *dialog);
        if (!dialog->szID[0]) copy(((OpenDialog *)notice->pAction->pAction)->szID, ev->szID, 32); /* a rule for all devices: the alarming one */
        notifySession(handles[i], SUB_LINKACTION_NOTIFY, serverId, 0, ev->szID, ev->iSubDevIdx, b, 1);
    }
}

/* The rules the event fires do their actions. */
static void fire(const EventSource *ev)
{
    LinkAction *rules[MAX_FIRED]; int n = firedRules(ev, rules, MAX_FIRED);
    for (int i = 0; i < n; i++) {
        for (int k = 0; k < rules[i]->iActionCount; k++) {
            const EventAction *a = &rules[i]->pAction[k]; const char *p = a->pAction;
            if (a->iAction == ACTION_OPEN_DIALOG && p) openDialog(rules[i], a, ev);
            else logAction(rules[i]->stBase.szName, p ? p : "", p && (a->iAction <= 5 || a->iAction == 9) ? *(const int *)(p + 32) : 0, a->iAction);
        }
        free(rules[i]);
    }
}

void serverEvent(void *except, int type, const char *id, int index, const char *devId) { serverEventValue(except, type, id, index, devId, 0); }

void serverEventValue(void *except, int type, const char *id, int index, const char *devId, int value)
{
    EventSource *ev = calloc(1, sizeof *ev);
    time_t now = time(NULL); struct tm tm; gmtime_r(&now, &tm);
    ev->iEventType = type; copy(ev->szID, id, 32); ev->iSubDevIdx = index; copy(ev->szDevID, devId, 32); ev->iValue = value;
    ev->stTime.iYear = tm.tm_year + 1900; ev->stTime.iMonth = tm.tm_mon + 1; ev->stTime.iDay = tm.tm_mday;
    ev->stTime.iHour = tm.tm_hour; ev->stTime.iMinute = tm.tm_min; ev->stTime.iSecond = tm.tm_sec;
    fire(ev);
    notifyOthers(except, SUB_EVENT_NOTIFY, id, ev, 1); /* the notice owns ev from here */
}

/* The data file's events of a device (all: NULL) count from now. */
static void countFrom(const char *device)
{
    pthread_mutex_lock(&eventLock);
    for (int i = 0; i < plannedCount; i++)
        if (!device || !strcmp(planned[i].device, device)) { planned[i].due = time(NULL) + planned[i].seconds; planned[i].raised = 0; }
    pthread_mutex_unlock(&eventLock);
}

/* Raises each event of the data file when it is due, if its device is on line then. */
static void *raiseDue(void *arg)
{
    for (;;) {
        usleep(200000);
        Planned due[MAX_EVENTS]; int n = 0, online;
        pthread_mutex_lock(&eventLock);
        for (int i = 0; i < plannedCount; i++)
            if (!planned[i].raised && planned[i].due && planned[i].due <= time(NULL)) { planned[i].raised = 1; due[n++] = planned[i]; }
        pthread_mutex_unlock(&eventLock);
        for (int i = 0; i < n; i++) {
            char id[32] = "";
            pthread_mutex_lock(&lock);
            if (!findDeviceChannel(due[i].device, -1, &online) || !deviceId(due[i].device, id)) online = 0;
            pthread_mutex_unlock(&lock);
            if (online) serverEvent(NULL, due[i].type, id, due[i].index, id);
        }
    }
    return NULL;
}

void eventsStart(void)
{
    pthread_t t;
    pthread_mutex_lock(&eventLock);
    int first = !started; started = 1;
    pthread_mutex_unlock(&eventLock);
    if (!first) return;
    countFrom(NULL);
    if (!pthread_create(&t, NULL, raiseDue, NULL)) pthread_detach(t);
}

static void *comeBack(void *arg)
{
    sleep(REBOOT_SECONDS);
    setDeviceOnline(arg, 1);
    countFrom(arg);
    free(arg);
    return NULL;
}

void rebootLater(const char *puId)
{
    pthread_t t; char *id = malloc(32);
    copy(id, puId, 32);
    if (!pthread_create(&t, NULL, comeBack, id)) pthread_detach(t); else free(id);
}
