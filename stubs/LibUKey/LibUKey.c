/* Stand-in for LibUKey.dll, the USB key device library: it initialises and reports that no key
 * is plugged in, so every call on a key fails. */
#define UKEY_E_NOKEY (-1)

int UKey_Initialize(void *param) { return 0; }
int UKey_Finish(void) { return 0; }
int UKey_GetUKeyList(void *list, int *count) { if (count) *count = 0; return 0; }
int UKey_Connect(void **connect, const char *name) { return UKEY_E_NOKEY; }
int UKey_Disconnect(void *connect) { return UKEY_E_NOKEY; }
int UKey_GetInfo(void *connect, void *info) { return UKEY_E_NOKEY; }
int UKey_Format(void *connect) { return UKEY_E_NOKEY; }
int UKey_CreateCode(void *connect, int seconds) { return UKEY_E_NOKEY; }
int UKey_ModPassword(void *connect, const char *oldPassword, const char *newPassword) { return UKEY_E_NOKEY; }
int UKey_PasswordValidation(void *connect, const char *password) { return UKEY_E_NOKEY; }
int UKey_ExecCmd(void *connect, void *cmd, int *result) { return UKEY_E_NOKEY; }
