/* Stand-in for ManagedLayer.dll (see server.c): the map data the server keeps. Regions (route
 * regions and fences) with their paths and the paths' coordinates; the regions each device holds;
 * route paths with their coordinates and the route plans that put a device on a route. Lists and
 * gets answer through the query-result callback, adds, sets and deletes through the control-result
 * callback (a region's with the caller's buffer, which its handler reads and frees). An add with no
 * id gets one from the server, one that no region, route or plan holds. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include "ManagedLayer.h"

#define MAX_REGIONS 256
#define SUB_REGION_LIST 0x1900
#define SUB_REGION_GET 0x1901
#define SUB_ROUTE_LIST 0x1902
#define SUB_ROUTEPATH_GET 0x1903
#define SUB_ROUTEPLAN_GET 0x1904
#define SUB_REGION_ADD 0x22900
#define SUB_REGION_SET 0x22901
#define SUB_REGION_DEL 0x22902
#define SUB_ROUTEPATH_ADD 0x22903
#define SUB_ROUTEPATH_SET 0x22904
#define SUB_ROUTEPATH_DEL 0x22905
#define SUB_ROUTEPLAN_ADD 0x22906
#define SUB_ROUTEPLAN_SET 0x22907
#define SUB_ROUTEPLAN_DEL 0x22908

typedef struct { char owner[32]; RegionInfo *region; } Region; /* owner: the server or a device; region: one block */
static Region regions[MAX_REGIONS]; static int regionCount;
/* A route stays one block for good: the list's answers point at its coordinates, which the
 * client reads after the answer. */
static RoutePath *routes[MAX_REGIONS]; static int routeCount;
static RoutePlan plans[MAX_REGIONS]; static int planCount;
static int nextId = 1;

/* a region with its paths and their coordinates, as one block */
static RegionInfo *regionBlock(const RegionInfo *r)
{
    int paths = r->pPath && r->iPathCount > 0 ? r->iPathCount : 0; size_t size = sizeof *r + paths * sizeof(PathEntry);
    for (int i = 0; i < paths; i++) if (r->pPath[i].pCoord && r->pPath[i].iCoordCount > 0) size += r->pPath[i].iCoordCount * sizeof(Coord);
    RegionInfo *b = calloc(1, size);
    *b = *r; b->iPathCount = paths; b->pPath = paths ? (PathEntry *)(b + 1) : NULL;
    Coord *coords = (Coord *)(b->pPath + paths);
    for (int i = 0; i < paths; i++) {
        int n = r->pPath[i].pCoord && r->pPath[i].iCoordCount > 0 ? r->pPath[i].iCoordCount : 0;
        b->pPath[i] = r->pPath[i]; b->pPath[i].iCoordCount = n; b->pPath[i].pCoord = n ? coords : NULL;
        memcpy(coords, r->pPath[i].pCoord, n * sizeof(Coord)); coords += n;
    }
    return b;
}

static RoutePath *routeBlock(const RoutePath *r)
{
    int n = r->pCoord && r->iCoordSize > 0 ? r->iCoordSize : 0;
    RoutePath *b = calloc(1, sizeof *b + n * sizeof(Coord));
    *b = *r; b->iCoordSize = n; b->pCoord = n ? (Coord *)(b + 1) : NULL;
    memcpy(b->pCoord, r->pCoord, n * sizeof(Coord));
    return b;
}

static int findRegion(const char *owner, const char *id)
{
    for (int i = 0; i < regionCount; i++) if (!strcmp(regions[i].owner, owner) && !strncmp(regions[i].region->stBase.szID, id, 32)) return i;
    return -1;
}
static int findRoute(const char *id) { for (int i = 0; i < routeCount; i++) if (!strncmp(routes[i]->szID, id, 32)) return i; return -1; }
static int findPlan(const char *id) { for (int i = 0; i < planCount; i++) if (!strncmp(plans[i].szID, id, 32)) return i; return -1; }

/* an id of the server's for an add that sends none, past the ids in use */
static int idInUse(const char *id)
{
    for (int i = 0; i < regionCount; i++) if (!strncmp(regions[i].region->stBase.szID, id, 32)) return 1;
    return findRoute(id) >= 0 || findPlan(id) >= 0;
}
static void newId(char *id, const char *kind) { if (!id[0]) do snprintf(id, 32, "%s_%04d", kind, nextId++); while (idInUse(id)); }

static void wallTime(const char *text, WallTime *w) /* YYYY-MM-DD HH:MM:SS */
{
    int y = 0, mo = 0, d = 0, h = 0, mi = 0, sec = 0;
    sscanf(text, "%d-%d-%d %d:%d:%d", &y, &mo, &d, &h, &mi, &sec);
    w->iYear = y; w->iMonth = mo; w->iDay = d; w->iHour = h; w->iMinute = mi; w->iSecond = sec;
}
static int64_t wallKey(const WallTime *w) { return ((((w->iYear * 13LL + w->iMonth) * 32 + w->iDay) * 24 + w->iHour) * 60 + w->iMinute) * 60 + w->iSecond; }

static int coords(char **t, int n, Coord *out) /* lat lng pairs, degrees */
{
    int k = 0;
    for (; 2 * k + 1 < n; k++) { out[k].iLatitude = degrees(t[2 * k]); out[k].iLongitude = degrees(t[2 * k + 1]); }
    return k;
}

/* region id name type(1 route, 2 fence) width lat lng ... (one path of the same id and name) |
 * puregion device region (a copy of the server's region the device holds) | route id name width lat lng ... |
 * plan id name device route [begin end] */
int loadMap(char **t, int n)
{
    Coord points[MAX_TOKENS / 2];
    if (!strcmp(t[0], "region") && n >= 5 && regionCount < MAX_REGIONS) {
        RegionInfo r; PathEntry path;
        memset(&r, 0, sizeof r); memset(&path, 0, sizeof path);
        copy(r.stBase.szID, t[1], 32); copy(r.stBase.szName, t[2], 64); r.stBase.iRegionType = atoi(t[3]);
        for (int d = 0; d < 7; d++) { r.stWeek[d * 36 + 3] = 23; r.stWeek[d * 36 + 4] = 59; r.stWeek[d * 36 + 5] = 59; } /* all day */
        copy(path.szID, t[1], 32); copy(path.szPathName, t[2], 64); path.bEnable = 1; path.iWidth = atoi(t[4]);
        path.iCoordCount = coords(t + 5, n - 5, points); path.pCoord = points;
        r.iPathCount = 1; r.pPath = &path;
        copy(regions[regionCount].owner, serverId, 32); regions[regionCount++].region = regionBlock(&r);
    } else if (!strcmp(t[0], "puregion") && n >= 3 && regionCount < MAX_REGIONS) { /* a device holds a region of the server */
        int i = findRegion(serverId, t[2]);
        if (i >= 0) { copy(regions[regionCount].owner, t[1], 32); regions[regionCount++].region = regionBlock(regions[i].region); }
    } else if (!strcmp(t[0], "route") && n >= 4 && routeCount < MAX_REGIONS) {
        RoutePath r; memset(&r, 0, sizeof r);
        copy(r.szID, t[1], 32); copy(r.szName, t[2], 64); r.iRouteType = 1; r.iWidth = atoi(t[3]); /* a route of the route map */
        r.iCoordSize = coords(t + 4, n - 4, points); r.pCoord = points;
        routes[routeCount++] = routeBlock(&r);
    } else if (!strcmp(t[0], "plan") && n >= 5 && planCount < MAX_REGIONS) {
        RoutePlan *p = &plans[planCount++]; memset(p, 0, sizeof *p);
        copy(p->szID, t[1], 32); copy(p->szName, t[2], 64); copy(p->szTargetID, t[3], 32); copy(p->szRoutePathID, t[4], 32); p->bEnable = 1;
        if (n >= 7) { wallTime(t[5], &p->stBeginTime); wallTime(t[6], &p->stEndTime); }
    } else return 0;
    return 1;
}

/* ---- regions of the server (raw NULL) or of a device ---- */
static int regionList(void *session, const char *raw)
{
    RegionBase list[MAX_REGIONS]; char owner[32]; int n = 0;
    pthread_mutex_lock(&lock);
    if (!raw) copy(owner, serverId, 32); else if (!deviceId(raw, owner)) { pthread_mutex_unlock(&lock); return RESULT_E_NOTFOUND; }
    for (int i = 0; i < regionCount; i++) if (!strcmp(regions[i].owner, owner)) list[n++] = regions[i].region->stBase;
    pthread_mutex_unlock(&lock);
    answer(JOB_QUERY, session, SUB_REGION_LIST, owner, 0, NULL, 0, list, n, sizeof(RegionBase));
    return 0;
}
EXPORT int ManagedLayer_CuGetRegionList(void *sdk, void *session) { return regionList(session, NULL); }
EXPORT int ManagedLayer_CuGetPuRegionList(void *sdk, void *session, const char *puId) { return regionList(session, puId); }

EXPORT int ManagedLayer_CuGetRegion(void *sdk, void *session, const RegionBase *which)
{
    if (!which) return RESULT_E_NOTFOUND;
    pthread_mutex_lock(&lock);
    int i = findRegion(serverId, which->szID);
    void *block = i < 0 ? NULL : regionBlock(regions[i].region);
    pthread_mutex_unlock(&lock);
    answerBlock(JOB_QUERY, session, SUB_REGION_GET, serverId, 0, NULL, block ? 0 : RESULT_E_NOTFOUND, block, 1);
    return 0;
}

/* add, set (sub) or delete a region; the answer carries the caller's buffer back */
static int saveRegion(void *session, const char *raw, RegionInfo *sent, int sub)
{
    if (!sent || !sessionValid(session)) return RESULT_E_NOTFOUND;
    char owner[32]; int ret = 0;
    pthread_mutex_lock(&lock);
    if (!raw) copy(owner, serverId, 32); else if (!deviceId(raw, owner)) ret = RESULT_E_NOTFOUND;
    if (!ret && sub == SUB_REGION_ADD) newId(sent->stBase.szID, "REGION");
    int i = ret ? -1 : findRegion(owner, sent->stBase.szID);
    if (ret) ;
    else if (sub == SUB_REGION_ADD && (i >= 0 || regionCount >= MAX_REGIONS)) ret = i >= 0 ? RESULT_E_ALREADYEXIST : RESULT_E_NOTALLOWED;
    else if (sub != SUB_REGION_ADD && i < 0) ret = RESULT_E_NOTFOUND;
    else if (sub == SUB_REGION_DEL) { free(regions[i].region); regions[i] = regions[--regionCount]; }
    else {
        if (sub == SUB_REGION_ADD) { i = regionCount++; copy(regions[i].owner, owner, 32); } else free(regions[i].region);
        regions[i].region = regionBlock(sent);
    }
    pthread_mutex_unlock(&lock);
    answer(JOB_CONTROL, session, sub, raw ? owner : serverId, 0, sent, ret, NULL, 0, 0);
    return 0;
}
EXPORT int ManagedLayer_CuAddRegion(void *sdk, void *session, RegionInfo *region) { return saveRegion(session, NULL, region, SUB_REGION_ADD); }
EXPORT int ManagedLayer_CuSetRegion(void *sdk, void *session, RegionInfo *region) { return saveRegion(session, NULL, region, SUB_REGION_SET); }
EXPORT int ManagedLayer_CuDelRegion(void *sdk, void *session, RegionInfo *region) { return saveRegion(session, NULL, region, SUB_REGION_DEL); }
EXPORT int ManagedLayer_CuAddPuRegion(void *sdk, void *session, const char *puId, RegionInfo *region) { return saveRegion(session, puId, region, SUB_REGION_ADD); }
EXPORT int ManagedLayer_CuSetPuRegion(void *sdk, void *session, const char *puId, RegionInfo *region) { return saveRegion(session, puId, region, SUB_REGION_SET); }
EXPORT int ManagedLayer_CuDelPuRegion(void *sdk, void *session, const char *puId, RegionInfo *region) { return saveRegion(session, puId, region, SUB_REGION_DEL); }

/* ---- route paths and route plans: the callers free their buffers themselves ---- */
EXPORT int ManagedLayer_CuGetRoutePathList(void *sdk, void *session)
{
    RoutePath list[MAX_REGIONS]; int n;
    pthread_mutex_lock(&lock);
    for (n = 0; n < routeCount; n++) list[n] = *routes[n];
    pthread_mutex_unlock(&lock);
    answer(JOB_QUERY, session, SUB_ROUTE_LIST, serverId, 0, NULL, 0, list, n, sizeof(RoutePath));
    return 0;
}

/* by the route's id, or by a plan's (its route) */
EXPORT int ManagedLayer_CuGetRoutePathInfo(void *sdk, void *session, const char *id)
{
    if (!id) return RESULT_E_NOTFOUND;
    RoutePath route;
    pthread_mutex_lock(&lock);
    int i = findRoute(id), p = i < 0 ? findPlan(id) : -1;
    if (p >= 0) i = findRoute(plans[p].szRoutePathID);
    if (i >= 0) route = *routes[i];
    pthread_mutex_unlock(&lock);
    answer(JOB_QUERY, session, SUB_ROUTEPATH_GET, serverId, 0, NULL, i < 0 ? RESULT_E_NOTFOUND : 0, &route, i < 0 ? 0 : 1, sizeof route);
    return 0;
}

static int saveRoute(void *session, RoutePath *sent, int sub)
{
    if (!sent || !sessionValid(session)) return RESULT_E_NOTFOUND;
    int ret = 0;
    pthread_mutex_lock(&lock);
    if (sub == SUB_ROUTEPATH_ADD) newId(sent->szID, "ROUTE");
    int i = findRoute(sent->szID);
    if (sub == SUB_ROUTEPATH_ADD && (i >= 0 || routeCount >= MAX_REGIONS)) ret = i >= 0 ? RESULT_E_ALREADYEXIST : RESULT_E_NOTALLOWED;
    else if (sub != SUB_ROUTEPATH_ADD && i < 0) ret = RESULT_E_NOTFOUND;
    else if (sub == SUB_ROUTEPATH_DEL) routes[i] = routes[--routeCount];
    else { if (sub == SUB_ROUTEPATH_ADD) i = routeCount++; routes[i] = routeBlock(sent); }
    pthread_mutex_unlock(&lock);
    answer(JOB_CONTROL, session, sub, serverId, 0, NULL, ret, NULL, 0, 0);
    return 0;
}
EXPORT int ManagedLayer_CuAddRoutePathInfo(void *sdk, void *session, RoutePath *route) { return saveRoute(session, route, SUB_ROUTEPATH_ADD); }
EXPORT int ManagedLayer_CuModRoutePathInfo(void *sdk, void *session, RoutePath *route) { return saveRoute(session, route, SUB_ROUTEPATH_SET); }
EXPORT int ManagedLayer_CuDelRoutePathInfo(void *sdk, void *session, RoutePath *route) { return saveRoute(session, route, SUB_ROUTEPATH_DEL); }

/* the plans the filter's non-empty id, device and route match, and whose time overlaps the
 * filter's (when it has one) */
EXPORT int ManagedLayer_CuGetRoutePlanInfo(void *sdk, void *session, const RoutePlan *filter)
{
    RoutePlan list[MAX_REGIONS]; int n = 0;
    pthread_mutex_lock(&lock);
    for (int i = 0; i < planCount; i++) {
        if (filter && ((filter->szID[0] && strncmp(filter->szID, plans[i].szID, 32)) || (filter->szTargetID[0] && strncmp(filter->szTargetID, plans[i].szTargetID, 32))
            || (filter->szRoutePathID[0] && strncmp(filter->szRoutePathID, plans[i].szRoutePathID, 32))
            || (filter->stBeginTime.iYear && (wallKey(&plans[i].stEndTime) < wallKey(&filter->stBeginTime) || wallKey(&plans[i].stBeginTime) > wallKey(&filter->stEndTime))))) continue;
        list[n++] = plans[i];
    }
    pthread_mutex_unlock(&lock);
    answer(JOB_QUERY, session, SUB_ROUTEPLAN_GET, serverId, 0, NULL, 0, list, n, sizeof(RoutePlan));
    return 0;
}

static int savePlan(void *session, RoutePlan *sent, int sub)
{
    if (!sent || !sessionValid(session)) return RESULT_E_NOTFOUND;
    int ret = 0;
    pthread_mutex_lock(&lock);
    if (sub == SUB_ROUTEPLAN_ADD) newId(sent->szID, "PLAN");
    int i = findPlan(sent->szID);
    if (sub == SUB_ROUTEPLAN_ADD && (i >= 0 || planCount >= MAX_REGIONS)) ret = i >= 0 ? RESULT_E_ALREADYEXIST : RESULT_E_NOTALLOWED;
    else if (sub != SUB_ROUTEPLAN_ADD && i < 0) ret = RESULT_E_NOTFOUND;
    else if (sub == SUB_ROUTEPLAN_DEL) plans[i] = plans[--planCount];
    else plans[sub == SUB_ROUTEPLAN_ADD ? planCount++ : i] = *sent;
    pthread_mutex_unlock(&lock);
    answer(JOB_CONTROL, session, sub, serverId, 0, NULL, ret, NULL, 0, 0);
    return 0;
}
EXPORT int ManagedLayer_CuAddRoutePlanInfo(void *sdk, void *session, RoutePlan *plan) { return savePlan(session, plan, SUB_ROUTEPLAN_ADD); }
EXPORT int ManagedLayer_CuModRoutePlanInfo(void *sdk, void *session, RoutePlan *plan) { return savePlan(session, plan, SUB_ROUTEPLAN_SET); }
EXPORT int ManagedLayer_CuDelRoutePlanInfo(void *sdk, void *session, RoutePlan *plan) { return savePlan(session, plan, SUB_ROUTEPLAN_DEL); }

/* The coordinates of the route a plan puts the device on (ftp.c's GPS files): how many. */
int deviceRoute(const char *pu, Coord *out, int most)
{
    for (int i = 0; i < planCount; i++) {
        int r = strcmp(plans[i].szTargetID, pu) ? -1 : findRoute(plans[i].szRoutePathID), n = r < 0 ? 0 : routes[r]->iCoordSize;
        if (r < 0) continue;
        memcpy(out, routes[r]->pCoord, (n < most ? n : most) * sizeof(Coord));
        return n < most ? n : most;
    }
    return 0;
}
