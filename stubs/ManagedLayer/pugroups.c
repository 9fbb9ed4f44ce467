/* Stand-in for ManagedLayer.dll (see server.c): the server's device groups (RemotePuGroup). A
 * group has an id, a name, a parent and its devices; add, modify and delete keep them and answer
 * through the control-result callback with the caller's buffer (its handler reads and frees it),
 * and the other sessions hear the change through the notify callback; the list and one group's
 * devices answer through the query-result callback. */
#include <stdlib.h>
#include <string.h>
#include "ManagedLayer.h"

#define MAX_PU_GROUPS 64
#define SUB_PU_GROUPLIST 20
#define SUB_PU_GROUPINFO 21
#define SUB_PU_ADDGROUP 0x20009
#define SUB_PU_MODGROUP 0x2000A
#define SUB_PU_DELGROUP 0x2000B


static GroupInfo puGroups[MAX_PU_GROUPS]; static int puGroupCount; /* pPU: this library's own copy */

static int findPuGroup(const char *id) { for (int i = 0; i < puGroupCount; i++) if (!strcmp(puGroups[i].szID, id)) return i; return -1; }
/* an id as the caller's bytes, with no terminator */
static int findPuGroupRaw(const char *raw) { int best = -1, score = 0; for (int i = 0; i < puGroupCount; i++) { int s = idMatch(raw, puGroups[i].szID); if (s > score) { score = s; best = i; } } return best; }

/* the group followed by its devices, one block */
static void *groupBlock(const GroupInfo *g)
{
    GroupInfo *b = malloc(sizeof *b + g->iPUCount * sizeof(GroupPU));
    *b = *g; b->pPU = (GroupPU *)(b + 1);
    if (g->iPUCount) memcpy(b->pPU, g->pPU, g->iPUCount * sizeof(GroupPU));
    return b;
}

EXPORT int ManagedLayer_RemotePuGroupGetList(void *sdk, void *session)
{
    GroupItem list[MAX_PU_GROUPS];
    pthread_mutex_lock(&lock);
    int n = puGroupCount;
    for (int i = 0; i < n; i++) { copy(list[i].szID, puGroups[i].szID, 32); copy(list[i].szName, puGroups[i].szName, 64); copy(list[i].szParentID, puGroups[i].szParentID, 32); }
    pthread_mutex_unlock(&lock);
    answer(JOB_QUERY, session, SUB_PU_GROUPLIST, serverId, 0, NULL, 0, list, n, sizeof(GroupItem));
    return 0;
}

EXPORT int ManagedLayer_RemotePuGroupGetInfo(void *sdk, void *session, const char *id)
{
    pthread_mutex_lock(&lock);
    int i = findPuGroupRaw(id);
    void *block = i < 0 ? NULL : groupBlock(&puGroups[i]);
    pthread_mutex_unlock(&lock);
    answerBlock(JOB_QUERY, session, SUB_PU_GROUPINFO, serverId, 0, NULL, i < 0 ? RESULT_E_NOTFOUND : 0, block, 1);
    return 0;
}

static int saveGroup(void *session, GroupInfo *sent, int add)
{
    if (!sent || !sessionValid(session)) return RESULT_E_NOTFOUND;
    int ret = 0; void *block = NULL;
    pthread_mutex_lock(&lock);
    int i = findPuGroup(sent->szID);
    if (add && (i >= 0 || puGroupCount >= MAX_PU_GROUPS || !sent->szID[0])) ret = i >= 0 ? RESULT_E_ALREADYEXIST : RESULT_E_NOTFOUND;
    else if (!add && i < 0) ret = RESULT_E_NOTFOUND;
    else {
        GroupInfo *g = add ? &puGroups[puGroupCount++] : &puGroups[i];
        if (!add) free(g->pPU);
        *g = *sent;
        if (g->iPUCount < 0 || !sent->pPU) g->iPUCount = 0;
        g->pPU = malloc(g->iPUCount * sizeof(GroupPU) + 1);
        memcpy(g->pPU, sent->pPU ? (void *)sent->pPU : (void *)"", g->iPUCount * sizeof(GroupPU));
        block = groupBlock(g);
    }
    pthread_mutex_unlock(&lock);
    answer(JOB_CONTROL, session, add ? SUB_PU_ADDGROUP : SUB_PU_MODGROUP, sent->szID, 0, sent, ret, NULL, 0, 0);
    if (block) notifyOthers(session, add ? SUB_PU_ADDGROUP : SUB_PU_MODGROUP, sent->szID, block, 1);
    return 0;
}
EXPORT int ManagedLayer_RemotePuGroupAdd(void *sdk, void *session, GroupInfo *group) { return saveGroup(session, group, 1); }
EXPORT int ManagedLayer_RemotePuGroupMod(void *sdk, void *session, GroupInfo *group) { return saveGroup(session, group, 0); }

/* A group that still holds groups is not deleted. */
EXPORT int ManagedLayer_RemotePuGroupDel(void *sdk, void *session, GroupItem *item)
{
    if (!item || !sessionValid(session)) return RESULT_E_NOTFOUND;
    int ret = 0; GroupItem *told = NULL;
    pthread_mutex_lock(&lock);
    int i = findPuGroup(item->szID);
    if (i < 0) ret = RESULT_E_NOTFOUND;
    for (int k = 0; k < puGroupCount && !ret; k++) if (!strcmp(puGroups[k].szParentID, item->szID)) ret = RESULT_E_NOTALLOWED;
    if (!ret) {
        free(puGroups[i].pPU); puGroups[i] = puGroups[--puGroupCount];
        told = malloc(sizeof *told); *told = *item;
    }
    pthread_mutex_unlock(&lock);
    answer(JOB_CONTROL, session, SUB_PU_DELGROUP, item->szID, 0, item, ret, NULL, 0, 0);
    if (told) notifyOthers(session, SUB_PU_DELGROUP, told->szID, told, 1);
    return 0;
}
