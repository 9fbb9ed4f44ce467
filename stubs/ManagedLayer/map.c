/* Stand-in for ManagedLayer.dll (see server.c): the map engine behind the BVMap* entry points. A
 * renderer in the real SDK; this one draws nothing. An engine (BVMapInit, BVMapInitV2,
 * BVRoutePathMapInit) gets a handle and keeps the event callback it is given; each map created on
 * it (BVMapCreate, BVRoutePathMapCreate) gets a handle, and a worker thread then tells the engine's
 * callback that the map has loaded (the map's handle, handle type map, event 5, an empty message),
 * as the engine does once its page is up. Points and lines get handles and keep their info and
 * parameters: the Update calls change what is kept, the Get calls read it back, the deletes forget
 * it. The engine's own window takes no mouse: no click, right-click or drag event is sent. */
#include <stdlib.h>
#include <string.h>
#include <unistd.h>
#include "ManagedLayer.h"

#pragma pack(push, 1)
typedef struct { double dLat, dLng; } MapPoint;
typedef struct { int iSize; void *pMap; char sID[32], sName[64], sPicture[256]; int iAnchorX, iAnchorY, iWidth, iHeight; } PointInfo;
typedef struct { int iSize; int16_t bShowInfo, iShowSummaryInfo; MapPoint stPoint; double dHeight, dSpeed, dDirection; char sDescription[512], sGpsTime[256]; } PointParam;
typedef struct { int iSize, iColor, iWeight; float fOpacity; int iStyle; } LineOptions;
typedef struct { int iSize; void *pMap; char sID[32], sName[64]; LineOptions szLine; int iMaxPointCount; } LineInfo;
typedef struct { int iSize, bShowInfo, bCleanOldPoints, iPolyType, iPoint; MapPoint *pPoint; char sDescription[512]; } LineParam;
typedef struct { int iSize; char *spName; LineOptions *pLine; int bHide, bEnableEditing, bFlicker, iInterval; char sDescription[512]; } LineCtrl;
typedef struct { void *next; int iCount; void *pData; } MapMessage;
#pragma pack(pop)

typedef int (*MapOnEvent)(void *handle, int handleType, int eventType, void *message);
enum { ENGINE, MAP, POINT, LINE };
#define HANDLE_TYPE_MAP 0
#define EVENT_MAP_LOADED 5
typedef struct {
    intptr_t handle, owner; int kind; /* owner: a map's engine, a point's or line's map */
    MapOnEvent onEvent; PointInfo point; PointParam pointParam; LineInfo line; LineParam lineParam; LineCtrl ctrl;
} Object;
static Object **objects; static int objectCount, objectRoom;
static intptr_t nextHandle = 0x1000;

static Object *find(void *handle, int kind)
{
    for (int i = 0; i < objectCount; i++) if (objects[i]->handle == (intptr_t)handle && objects[i]->kind == kind) return objects[i];
    return NULL;
}

static Object *add(int kind, intptr_t owner, void **handle)
{
    if (objectCount == objectRoom) { objectRoom = objectRoom ? objectRoom * 2 : 64; objects = realloc(objects, objectRoom * sizeof *objects); }
    Object *o = calloc(1, sizeof *o);
    o->handle = nextHandle++; o->kind = kind; o->owner = owner;
    objects[objectCount++] = o;
    *handle = (void *)o->handle;
    return o;
}

/* forgets an object and what it owns: an engine its maps, a map its points and lines */
static int forget(void *handle, int kind)
{
    Object *o = find(handle, kind);
    if (!o) return 0;
    for (int i = 0; i < objectCount; i++) if (objects[i] == o) { objects[i] = objects[--objectCount]; break; }
    for (int i = 0; i < objectCount; i++) if (objects[i]->owner == o->handle && objects[i]->kind > kind && forget((void *)objects[i]->handle, objects[i]->kind)) i = -1;
    free(o->lineParam.pPoint); free(o);
    return 1;
}

/* ---- engines and maps ---- */
static int init(void **handle, MapOnEvent onEvent)
{
    if (!handle) return RESULT_E_FAILED;
    pthread_mutex_lock(&lock);
    add(ENGINE, 0, handle)->onEvent = onEvent;
    pthread_mutex_unlock(&lock);
    return 0;
}
EXPORT int ManagedLayer_BVMapInit(int type, const void *path, void **handle, MapOnEvent onEvent) { return init(handle, onEvent); }
EXPORT int ManagedLayer_BVMapInitV2(int type, void **handle, MapOnEvent onEvent) { return init(handle, onEvent); }
EXPORT int ManagedLayer_BVRoutePathMapInit(int type, const void *path, void **handle, MapOnEvent onEvent) { return init(handle, onEvent); }

EXPORT int ManagedLayer_BVMapFinish(void *engine)
{
    pthread_mutex_lock(&lock); int n = forget(engine, ENGINE); pthread_mutex_unlock(&lock);
    return n ? 0 : RESULT_E_NOTFOUND;
}

static void *loaded(void *arg)
{
    intptr_t map = (intptr_t)arg; MapOnEvent onEvent = NULL; MapMessage message = { NULL, 0, NULL };
    usleep(20000);
    pthread_mutex_lock(&lock);
    Object *m = find((void *)map, MAP), *e = m ? find((void *)m->owner, ENGINE) : NULL;
    if (e) onEvent = e->onEvent;
    pthread_mutex_unlock(&lock);
    if (onEvent) onEvent((void *)map, HANDLE_TYPE_MAP, EVENT_MAP_LOADED, &message);
    return NULL;
}

EXPORT int ManagedLayer_BVMapCreate(void *engine, void **map, void *window, const void *name)
{
    pthread_t t;
    if (!map) return RESULT_E_FAILED;
    pthread_mutex_lock(&lock);
    int known = find(engine, ENGINE) != NULL;
    if (known) add(MAP, (intptr_t)engine, map);
    pthread_mutex_unlock(&lock);
    if (!known) return RESULT_E_NOTFOUND;
    if (pthread_create(&t, NULL, loaded, *map) == 0) pthread_detach(t);
    return 0;
}
EXPORT int ManagedLayer_BVRoutePathMapCreate(void *engine, void **map, void *window, const void *name) { return ManagedLayer_BVMapCreate(engine, map, window, name); }

EXPORT int ManagedLayer_BVMapDelete(void *engine, void *map)
{
    pthread_mutex_lock(&lock); int n = forget(map, MAP); pthread_mutex_unlock(&lock);
    return n ? 0 : RESULT_E_NOTFOUND;
}

/* ---- points ---- */
EXPORT int ManagedLayer_BVMapAddPoint(void *map, void **point, const PointInfo *info, const PointParam *param, int drag)
{
    if (!point || !info || !param) return RESULT_E_FAILED;
    pthread_mutex_lock(&lock);
    Object *o = add(POINT, (intptr_t)info->pMap, point);
    o->point = *info; o->pointParam = *param;
    pthread_mutex_unlock(&lock);
    return 0;
}

/* reads (out) or changes (in) what a point keeps */
static int pointParam(void *point, PointParam *out, const PointParam *in)
{
    if (!out && !in) return RESULT_E_FAILED;
    pthread_mutex_lock(&lock);
    Object *o = find(point, POINT);
    if (o && out) *out = o->pointParam; else if (o) o->pointParam = *in;
    pthread_mutex_unlock(&lock);
    return o ? 0 : RESULT_E_NOTFOUND;
}
EXPORT int ManagedLayer_BVMapGetPointParam(void *map, void *point, PointParam *param) { return pointParam(point, param, NULL); }
EXPORT int ManagedLayer_BVMapUpdatePoint(void *map, void *point, const PointParam *param) { return pointParam(point, NULL, param); }

EXPORT int ManagedLayer_BVMapDelPoint(void *map, void *point)
{
    pthread_mutex_lock(&lock); int n = forget(point, POINT); pthread_mutex_unlock(&lock);
    return n ? 0 : RESULT_E_NOTFOUND;
}

/* ---- lines: their points, param (description), info (name, options) and control param ---- */
static void setLine(Object *o, const LineParam *p)
{
    int keep = p->bCleanOldPoints ? 0 : o->lineParam.iPoint, sent = p->pPoint && p->iPoint > 0 ? p->iPoint : 0;
    MapPoint *points = malloc((keep + sent + 1) * sizeof *points);
    memcpy(points, o->lineParam.pPoint, keep * sizeof *points);
    memcpy(points + keep, p->pPoint, sent * sizeof *points); /* the sent points may be the kept ones (read back) */
    free(o->lineParam.pPoint);
    o->lineParam = *p; o->lineParam.iPoint = keep + sent; o->lineParam.pPoint = points;
}

EXPORT int ManagedLayer_BVMapCreateLine(void *map, void **line, const LineInfo *info, const LineParam *param)
{
    if (!line || !info || !param) return RESULT_E_FAILED;
    pthread_mutex_lock(&lock);
    Object *o = add(LINE, (intptr_t)info->pMap, line);
    o->line = *info; o->ctrl.iSize = sizeof o->ctrl;
    setLine(o, param);
    pthread_mutex_unlock(&lock);
    return 0;
}

EXPORT int ManagedLayer_BVMapUpdateLine(void *map, void *line, const LineParam *param)
{
    if (!param) return RESULT_E_FAILED;
    pthread_mutex_lock(&lock);
    Object *o = find(line, LINE);
    if (o) setLine(o, param);
    pthread_mutex_unlock(&lock);
    return o ? 0 : RESULT_E_NOTFOUND;
}

/* the kept points stay the engine's: the caller reads them through pPoint */
EXPORT int ManagedLayer_BVMapGetLineParam(void *map, void *line, LineParam *param)
{
    if (!param) return RESULT_E_FAILED;
    pthread_mutex_lock(&lock);
    Object *o = find(line, LINE);
    if (o) *param = o->lineParam;
    pthread_mutex_unlock(&lock);
    return o ? 0 : RESULT_E_NOTFOUND;
}

EXPORT int ManagedLayer_BVMapGetLineInfo(void *map, void *line, LineInfo *info)
{
    if (!info) return RESULT_E_FAILED;
    pthread_mutex_lock(&lock);
    Object *o = find(line, LINE);
    if (o) *info = o->line;
    pthread_mutex_unlock(&lock);
    return o ? 0 : RESULT_E_NOTFOUND;
}

/* the name and the line's options as the engine's own buffers, which the caller may write */
EXPORT int ManagedLayer_BVMapGetLineCtrlParam(void *map, void *line, LineCtrl *ctrl)
{
    if (!ctrl) return RESULT_E_FAILED;
    pthread_mutex_lock(&lock);
    Object *o = find(line, LINE);
    if (o) { *ctrl = o->ctrl; ctrl->spName = o->line.sName; ctrl->pLine = &o->line.szLine; }
    pthread_mutex_unlock(&lock);
    return o ? 0 : RESULT_E_NOTFOUND;
}

EXPORT int ManagedLayer_BVMapUpdateLineCtrlParam(void *map, void *line, const LineCtrl *ctrl)
{
    if (!ctrl) return RESULT_E_FAILED;
    pthread_mutex_lock(&lock);
    Object *o = find(line, LINE);
    if (o) {
        if (ctrl->spName && ctrl->spName != o->line.sName) copy(o->line.sName, ctrl->spName, sizeof o->line.sName);
        if (ctrl->pLine && ctrl->pLine != &o->line.szLine) o->line.szLine = *ctrl->pLine;
        o->ctrl = *ctrl; o->ctrl.spName = NULL; o->ctrl.pLine = NULL;
    }
    pthread_mutex_unlock(&lock);
    return o ? 0 : RESULT_E_NOTFOUND;
}

EXPORT int ManagedLayer_BVMapControlLineEnableEdit(void *map, void *line, int enable)
{
    pthread_mutex_lock(&lock);
    Object *o = find(line, LINE);
    if (o) o->ctrl.bEnableEditing = enable;
    pthread_mutex_unlock(&lock);
    return o ? 0 : RESULT_E_NOTFOUND;
}

EXPORT int ManagedLayer_BVMapControlLineFlicker(void *map, void *line, int flicker, int interval, const void *description)
{
    pthread_mutex_lock(&lock);
    Object *o = find(line, LINE);
    if (o) { o->ctrl.bFlicker = flicker; o->ctrl.iInterval = interval; }
    pthread_mutex_unlock(&lock);
    return o ? 0 : RESULT_E_NOTFOUND;
}

EXPORT int ManagedLayer_BVMapDeleteLine(void *map, void *line)
{
    pthread_mutex_lock(&lock); int n = forget(line, LINE); pthread_mutex_unlock(&lock);
    return n ? 0 : RESULT_E_NOTFOUND;
}

EXPORT int ManagedLayer_BVMapClearAllLines(void *engine, void *map)
{
    pthread_mutex_lock(&lock);
    for (int i = 0; i < objectCount; i++) if (objects[i]->kind == LINE && objects[i]->owner == (intptr_t)map && forget((void *)objects[i]->handle, LINE)) i--;
    pthread_mutex_unlock(&lock);
    return 0;
}
