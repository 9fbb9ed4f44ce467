/* Stand-in for the winmm.dll function the monitor calls (mciSendString, its sound player): there
 * is no sound device here, so each command is accepted and does nothing. */
int mciSendString(const void *command, void *returnText, int returnLength, void *callback) { return 0; }
int mciSendStringA(const void *command, void *returnText, int returnLength, void *callback) { return 0; }
int mciSendStringW(const void *command, void *returnText, int returnLength, void *callback) { return 0; }
