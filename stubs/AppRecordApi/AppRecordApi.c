/*
 * Stand-in for Lib/AppRecordApi.dll, the maker's native Windows usage recorder
 * (PublicMethod.AppRecordApiMethod). Each call is written as one line on standard error
 * instead of being sent to the maker's server.
 */
#include <stdio.h>

void SetClientInfo(const char *productId, const char *clientVersion)
{
    fprintf(stderr, "AppRecordApi: SetClientInfo(%s, %s)\n", productId, clientVersion);
}

void RecordStartAct(int autoStart, int useProxy, int closeHide)
{
    fprintf(stderr, "AppRecordApi: RecordStartAct(%d, %d, %d)\n", autoStart, useProxy, closeHide);
}

void RecordCloseAct(void)
{
    fprintf(stderr, "AppRecordApi: RecordCloseAct()\n");
}

void RecordShowAct(void)
{
    fprintf(stderr, "AppRecordApi: RecordShowAct()\n");
}

void RecordHideAct(void)
{
    fprintf(stderr, "AppRecordApi: RecordHideAct()\n");
}

void SetUserInfo(const char *userId)
{
    fprintf(stderr, "AppRecordApi: SetUserInfo(%s)\n", userId);
}
