/* Stand-in for ManagedLayer.dll (see server.c): the voice call between two users' logins. The
 * caller's command (SendCmd, voice-call sub-method, a dialog naming the callee's login) reaches the
 * callee's session as an open-dialog command; the callee's answer (CuAfterCuCommand) goes back to
 * the caller as the result of its command, with the dialog and the call's id. A hang-up (no
 * stream direction) is passed on and waits for no answer. The server carries no media; the NRU
 * keeps a recording of each answered call (ftp.c). */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include "ManagedLayer.h"

#define SUB_VOICE_CALL 0x22621
#define SUB_PU_OPENDIALOG 0x2000C
#define RESULT_E_UNAVAILABLE (RESULT_E_FAILED + 24)
#define MAX_CALLS 16

typedef struct __attribute__((packed)) {
    char szID[32]; int iChannelIndex, iStreamIndex, iAVStreamDir, bRecord, iType, iApplierID;
    char szApplyerUserID[32], szApplyeeUserID[32], szCallID[64];
} CallDialog;
typedef struct { int used; void *caller; void *userData; Command *sent; CallDialog dialog; } Call;
static Call calls[MAX_CALLS]; static int nextCall = 1;

EXPORT int ManagedLayer_SendCmd(void *sdk, void *session, Command *cmd)
{
    if (!cmd || cmd->iSubMethod != SUB_VOICE_CALL || !cmd->stMsgContent.pData) return 0; /* no other command is answered */
    CallDialog d = *(CallDialog *)cmd->stMsgContent.pData;
    void *handles[64], *callee = NULL; char users[64][32], clients[64][32], client[32], user[32]; int appliers[64], applier = 0, slot = -1;
    pthread_mutex_lock(&lock);
    if (!sessionUser(session, client, user, &applier)) { pthread_mutex_unlock(&lock); return RESULT_E_NOTFOUND; }
    int n = sessionsOf(handles, users, clients, appliers, 64);
    for (int i = 0; i < n; i++) if (!strcmp(clients[i], d.szID) && appliers[i] == d.iApplierID) callee = handles[i];
    if (callee && d.iAVStreamDir != 0) {
        for (int i = 0; i < MAX_CALLS && slot < 0; i++) if (!calls[i].used) slot = i;
        if (slot >= 0) {
            if (!d.szCallID[0]) snprintf(d.szCallID, sizeof d.szCallID, "CALL_%d", nextCall++);
            calls[slot] = (Call){ 1, session, cmd->pUserData, cmd, d };
        }
    }
    pthread_mutex_unlock(&lock);
    if (callee) {
        Command fwd;
        memset(&fwd, 0, sizeof fwd);
        fwd.iSize = sizeof fwd; fwd.iMethod = cmd->iMethod; fwd.iSubMethod = SUB_PU_OPENDIALOG; fwd.iTimeOut = 30000; /* it rings 30 s */
        copy(fwd.szSourceID, client, 32); fwd.iSourceID = applier; copy(fwd.szTargetID, d.szID, 32); fwd.iTargetIndex = d.iApplierID;
        fwd.pUserData = (void *)(intptr_t)(slot + 1); fwd.stMsgContent.iDataCount = 1;
        commandSession(callee, &fwd, &d, sizeof d);
    }
    if (d.iAVStreamDir == 0) { callEnded(d.szCallID); free(cmd->stMsgContent.pData); free(cmd); return 0; } /* a hang-up: kept by no one */
    if (!callee || slot < 0) {
        /* no such login on line: the caller hears so at once */
        answerBlock(JOB_CONTROL, session, SUB_VOICE_CALL, d.szID, d.iApplierID, cmd->pUserData, RESULT_E_UNAVAILABLE, memcpy(malloc(sizeof d), &d, sizeof d), 1);
        free(cmd->stMsgContent.pData); free(cmd);
    }
    return 0;
}

/* The callee's answer to a command it was sent: an accepted or refused call goes back to its caller. */
EXPORT int ManagedLayer_CuAfterCuCommand(void *sdk, void *session, Command *cmd, EventSessionCmd *reply)
{
    if (!cmd) return 0;
    if (cmd->iSubMethod != SUB_PU_OPENDIALOG) return confAnswer(session, cmd, reply); /* conf.c */
    int slot = (int)(intptr_t)cmd->pUserData - 1;
    pthread_mutex_lock(&lock);
    Call c = slot >= 0 && slot < MAX_CALLS ? calls[slot] : (Call){ 0 };
    if (c.used) calls[slot].used = 0;
    pthread_mutex_unlock(&lock);
    if (!c.used) return RESULT_E_NOTFOUND;
    int result = reply ? reply->iResult : RESULT_E_FAILED;
    if (result == 0) callAnswered(c.dialog.szCallID, c.caller, session); /* the NRU records it (ftp.c) */
    answerBlock(JOB_CONTROL, c.caller, SUB_VOICE_CALL, c.dialog.szID, c.dialog.iApplierID, c.userData, result, memcpy(malloc(sizeof c.dialog), &c.dialog, sizeof c.dialog), 1);
    free(c.sent->stMsgContent.pData); free(c.sent); /* the caller's command, kept until its answer */
    return 0;
}
