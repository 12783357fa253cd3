/* Stand-in for the Windows calls that the commands make (user32 and kernel32): each prints
 * its name and arguments on one line instead of acting, and returns what success returns on
 * Windows. It changes nothing on this machine. */
#include <stdio.h>

int GetForegroundWindow(void)
{
	printf("GetForegroundWindow()\n");
	fflush(stdout);
	return 1;
}

int SendMessage(int hwnd, int wMsg, int wParam, int lParam)
{
	printf("SendMessage(%d, 0x%X, 0x%X, %d)\n", hwnd, wMsg, wParam, lParam);
	fflush(stdout);
	return 0;
}

int SetSystemPowerState(int fSuspend, int fForce)
{
	printf("SetSystemPowerState(%d, %d)\n", fSuspend, fForce);
	fflush(stdout);
	return 1;
}
