/* Stand-in for the two user32.dll functions that MainForm imports (SendMessage, LockWindowUpdate).
 * Mono has no LockWindowUpdate; both do nothing here and report success. The build compiles this
 * file into libuser32stub.so beside the program, and AmateurRadioLog.exe.config maps user32.dll to it. */

int SendMessage(int hWnd, int msg, int wParam, void *lParam)
{
	return 0;
}

int LockWindowUpdate(int hwndLock)
{
	return 1;
}
