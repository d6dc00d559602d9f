/* Stand-in for the iOS app's native functions that IOSSDK and GameRoot call through
 * DllImport("__Internal"), built as lib__Internal.so beside the built assemblies.
 * Each call is recorded, with the bytes sent, in a log a run reads with ios_stub_calls;
 * what the phone or the robot would answer is set with ios_stub_answer.
 * Returned strings are allocated with malloc, as the runtime frees them. */
#include <stdarg.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

static char calls[1 << 16];
static char stm32[64] = "";
static char language[64] = "en";
static char version[64] = "1.0.0";
static char downloadFile[256] = "/var/mobile/Documents";
static int canReturnAnswer = 0;

static void record(const char *format, ...)
{
    size_t used = strlen(calls);
    va_list args;
    va_start(args, format);
    vsnprintf(calls + used, sizeof(calls) - used - 1, format, args);
    va_end(args);
    strncat(calls, "\n", sizeof(calls) - strlen(calls) - 1);
}

static void recordBytes(const char *name, int first, const unsigned char *bytes, int length)
{
    char hex[4096] = "";
    int used = 0;
    for (int i = 0; i < length && used + 4 < (int)sizeof(hex); i++)
        used += sprintf(hex + used, i == 0 ? "%02X" : " %02X", bytes[i]);
    record("%s(%d, %s)", name, first, hex);
}

static char *copy(const char *s)
{
    char *r = malloc(strlen(s) + 1);
    strcpy(r, s);
    return r;
}

char *ios_stub_calls(void) { return copy(calls); }
void ios_stub_clear(void) { calls[0] = 0; }

void ios_stub_answer(const char *key, const char *value)
{
    if (strcmp(key, "stm32") == 0) snprintf(stm32, sizeof(stm32), "%s", value);
    else if (strcmp(key, "language") == 0) snprintf(language, sizeof(language), "%s", value);
    else if (strcmp(key, "version") == 0) snprintf(version, sizeof(version), "%s", value);
    else if (strcmp(key, "downloadFile") == 0) snprintf(downloadFile, sizeof(downloadFile), "%s", value);
    else if (strcmp(key, "canReturn") == 0) canReturnAnswer = strcmp(value, "true") == 0;
}

void setRobotType(int robotType) { record("setRobotType(%d)", robotType); }
void QrCodeInit(int type) { record("QrCodeInit(%d)", type); }
void QrCodeEnterBackground(void) { record("QrCodeEnterBackground()"); }
void QrCodeEnterForward(void) { record("QrCodeEnterForward()"); }
void GoToSaoMa(void) { record("GoToSaoMa()"); }

void SendDataToServer(const unsigned char *data, int port, int length)
{
    recordBytes("SendDataToServer", port, data, length);
}

void SendFileToServer(int robotType, unsigned char cmd1, unsigned char cmd2, const unsigned char *path, int length)
{
    record("SendFileToServer(%d, %d, %d, %.*s)", robotType, cmd1, cmd2, length, (const char *)path);
}

char *GetSTM32Version(void) { record("GetSTM32Version()"); return copy(stm32); }
char *getPreferredLanguage(void) { record("getPreferredLanguage()"); return copy(language); }
void OpenUrl(void) { record("OpenUrl()"); }
int canReturn(void) { record("canReturn()"); return canReturnAnswer; }
char *GetDownloadFile(void) { record("GetDownloadFile()"); return copy(downloadFile); }
char *OnIOSUpdateApp(const char *appId) { record("OnIOSUpdateApp(%s)", appId); return copy(""); }
char *getVersion(void) { record("getVersion()"); return copy(version); }
void CheckStmVersion(void) { record("CheckStmVersion()"); }

void InitSetupWithMobAppKey(const char *mobKey, const char *mobSecret, const char *appType, int orientType)
{
    record("InitSetupWithMobAppKey(%s, %s, %s, %d)", mobKey, mobSecret, appType, orientType);
}

void enterPersonCenter(void) { record("enterPersonCenter()"); }
