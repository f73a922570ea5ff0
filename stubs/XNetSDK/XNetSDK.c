/*
 * Stand-in for the XM network SDK (XM2DLL\XNetSDK.dll), a Windows-only native library that talks to
 * devices. It has only what XmHelper calls, and knows only the devices listed in the file that the
 * environment variable XNETSDK_DEVICES names, read by XSDK_Init. One device a line:
 *     serial;user;password;address;port;digital channels;analog channels;online (1 or 0)
 * The structs agree with their C# declarations in Xm2PlayerSDK.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define ERR_NO_OBJECT (-1005)           /* Error.NET_NO_OBJECT */
#define ERR_PASSWORD_NOT_VALID (-70203) /* Error.D_ERR_PASSWORD_NOT_VALID */
#define ERR_DEV_NOT_ONLINE (-99975)     /* EXNETSDK_ERROR_CODE.EXNETSDK_DEV_NOT_ONLINE */
#define MAX_DEVICES 64

typedef struct {
    char szPlatUUID[64];
    char szPlatAppKey[64];
    char szPlatAppSecret[64];
    int nPlatMovedCard;
    int nLogLevel;
} SXSDKInitParam;

typedef struct {
    unsigned char c[4];
} SXSDK_IPAddress;

typedef struct {
    int ChannelNum;
    int DeviceType;
    char sSn[64];
    SXSDK_IPAddress HostIP;
    int TCPPort;
} SXSDK_CONFIG_NET_COMMON;

typedef struct {
    char sDevId[64];
    char sUserName[64];
    char sPassword[64];
    int nDevPort;
    int nCnnType;
} SXSDKLoginParam;

typedef struct {
    char serial[64], user[64], password[64];
    unsigned char address[4];
    int port, digital, analog, online, logged_in;
} Device;

static Device devices[MAX_DEVICES];
static int device_count;

/* Copies the text up to the next ';' into out and moves *line past it. */
static void next_field(char **line, char *out, size_t size)
{
    size_t length = strcspn(*line, ";");
    snprintf(out, size, "%.*s", (int)length, *line);
    *line += length + ((*line)[length] == ';');
}

static int next_int(char **line)
{
    char text[16];
    next_field(line, text, sizeof text);
    return atoi(text);
}

int XSDK_Init(SXSDKInitParam *param)
{
    const char *path = getenv("XNETSDK_DEVICES");
    FILE *file = path ? fopen(path, "r") : NULL;
    char line[512], address[32];
    device_count = 0;
    while (file && device_count < MAX_DEVICES && fgets(line, sizeof line, file)) {
        Device *device = &devices[device_count];
        unsigned a = 0, b = 0, c = 0, d = 0;
        char *rest = line;
        line[strcspn(line, "\r\n")] = '\0';
        if (line[0] == '\0')
            continue;
        next_field(&rest, device->serial, sizeof device->serial);
        next_field(&rest, device->user, sizeof device->user);
        next_field(&rest, device->password, sizeof device->password);
        next_field(&rest, address, sizeof address);
        sscanf(address, "%u.%u.%u.%u", &a, &b, &c, &d);
        device->address[0] = a; device->address[1] = b; device->address[2] = c; device->address[3] = d;
        device->port = next_int(&rest);
        device->digital = next_int(&rest);
        device->analog = next_int(&rest);
        device->online = next_int(&rest);
        device->logged_in = 0;
        device_count++;
    }
    if (file)
        fclose(file);
    return 0;
}

void XSDK_UnInit(void)
{
    device_count = 0;
}

int XSDK_SearchDevicesSyn(SXSDK_CONFIG_NET_COMMON *result, int max_count)
{
    int i;
    for (i = 0; i < device_count && i < max_count; i++) {
        memset(&result[i], 0, sizeof result[i]);
        result[i].ChannelNum = devices[i].digital + devices[i].analog;
        snprintf(result[i].sSn, sizeof result[i].sSn, "%s", devices[i].serial);
        memcpy(result[i].HostIP.c, devices[i].address, 4);
        result[i].TCPPort = devices[i].port;
    }
    return i;
}

/* Answers a handle (the device's place in the list, from 1), or a negative error code; a serial
 * that is not in the list counts as a device that is not online. */
int XSDK_DevLoginSyn(SXSDKLoginParam *param, int timeout)
{
    int i;
    for (i = 0; i < device_count; i++) {
        Device *device = &devices[i];
        if (device->serial[0] == '\0' || strcmp(device->serial, param->sDevId) != 0)
            continue;
        if (!device->online)
            return ERR_DEV_NOT_ONLINE;
        if (strcmp(device->user, param->sUserName) != 0 || strcmp(device->password, param->sPassword) != 0)
            return ERR_PASSWORD_NOT_VALID;
        device->logged_in = 1;
        return i + 1;
    }
    return ERR_DEV_NOT_ONLINE;
}

/* Ends the login; its handle is then refused until the next login. */
void XSDK_DevLogout(int device_handle)
{
    if (device_handle >= 1 && device_handle <= device_count)
        devices[device_handle - 1].logged_in = 0;
}

/* Writes the device's SystemInfo reply into the caller's buffer and its length into *size. */
int XSDK_DevGetSysConfigSyn(int device_handle, const char *command, char *buffer, int *size, int timeout, int ncommand)
{
    Device *device;
    int length;
    if (device_handle < 1 || device_handle > device_count || !devices[device_handle - 1].logged_in
        || strcmp(command, "SystemInfo") != 0)
        return ERR_NO_OBJECT;
    device = &devices[device_handle - 1];
    length = snprintf(buffer, *size,
        "{\"Name\":\"SystemInfo\",\"Ret\":100,\"SessionID\":\"0x%08X\",\"SystemInfo\":"
        "{\"DigChannel\":%d,\"SerialNo\":\"%s\",\"VideoInChannel\":%d}}\n",
        device_handle, device->digital, device->serial, device->analog);
    if (length >= *size)
        return ERR_NO_OBJECT;
    *size = length;
    return 0;
}
