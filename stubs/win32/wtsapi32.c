/*
 * Stand-in for the Remote Desktop Services calls of Windows' wtsapi32.dll that RemoteLogoff (021, start-test
 * wizard) makes by P/Invoke to log off or disconnect the sessions on a launcher before the wizard opens a new RDP
 * session to it. Built as libwtsapi32.so, found beside the program.
 *
 * There is no session host here: every server opens and lists no sessions, as a launcher with nobody logged on
 * would. Logging off or disconnecting a session therefore finds no such session (ERROR_CTX_WINSTATION_NOT_FOUND,
 * given through errno, which Mono reads for SetLastError).
 */
#include <errno.h>
#include <stdlib.h>

#define ERROR_CTX_WINSTATION_NOT_FOUND 7022

void *WTSOpenServer(const char *pServerName)
{
    return malloc(1);
}

void WTSCloseServer(void *hServer)
{
    free(hServer);
}

int WTSEnumerateSessions(void *hServer, int Reserved, int Version, void **ppSessionInfo, int *pCount)
{
    *ppSessionInfo = malloc(1);
    *pCount = 0;
    return 1;
}

void WTSFreeMemory(void *pMemory)
{
    free(pMemory);
}

int WTSLogoffSession(void *hServer, int SessionId, int bWait)
{
    errno = ERROR_CTX_WINSTATION_NOT_FOUND;
    return 0;
}

int WTSDisconnectSession(void *hServer, int SessionId, int bWait)
{
    errno = ERROR_CTX_WINSTATION_NOT_FOUND;
    return 0;
}
