/* Stand-in for ManagedLayer.dll (see server.c): the entry points whose callers wait for no answer
 * (files, maps, record play, ...). Each accepts its call and
 * reports success. */
#include "ManagedLayer.h"

EXPORT int ManagedLayer_BVEventProcess(void) { return 0; }
EXPORT int ManagedLayer_BVMapControlPoint(void) { return 0; }
EXPORT int ManagedLayer_BVMapControlPoint_Animation(void) { return 0; }
EXPORT int ManagedLayer_BVMapControlPoint_Flicker(void) { return 0; }
EXPORT int ManagedLayer_BVMapControlPoint_drag(void) { return 0; }
EXPORT int ManagedLayer_BVMapControlPoint_name(void) { return 0; }
EXPORT int ManagedLayer_BVMapControlPoint_picture(void) { return 0; }
EXPORT int ManagedLayer_BVMapShowPointMsgBox(void) { return 0; }
EXPORT int ManagedLayer_BVMapUpdate(void) { return 0; }
EXPORT int ManagedLayer_BVMapUpdateLineParam(void) { return 0; }
EXPORT int ManagedLayer_BVRecordPlayCallBack(void) { return 0; }
EXPORT int ManagedLayer_BVRecordPlayClose(void) { return 0; }
EXPORT int ManagedLayer_BVRecordPlayControl(void) { return 0; }
EXPORT int ManagedLayer_BVRecordPlayOpen(void) { return 0; }
EXPORT int ManagedLayer_BVRecordPlayQuery(void) { return 0; }
EXPORT int ManagedLayer_CuChangeWindow(void) { return 0; }
EXPORT int ManagedLayer_CuGetDialogStatisticData(void) { return 0; }
EXPORT int ManagedLayer_CuPlayVolume(void) { return 0; }
EXPORT int ManagedLayer_CuResizeDialogWindowV2(void) { return 0; }
EXPORT int ManagedLayer_CuRotateDialog(void) { return 0; }
EXPORT int ManagedLayer_CuSearchPuList(void) { return 0; }
EXPORT int ManagedLayer_CuSendRequest(void) { return 0; }
EXPORT int ManagedLayer_CuSynPuPicture(void) { return 0; }
EXPORT int ManagedLayer_DispSetDisplayFontFunc(void) { return 0; }
EXPORT int ManagedLayer_GetDialogInfo(void) { return 0; }
EXPORT int ManagedLayer_GetUserOnlineInfo(void) { return 0; }
EXPORT int ManagedLayer_InviteJionOrShiftOutConf(void) { return 0; }
EXPORT int ManagedLayer_SetEncrypt(void) { return 0; }
