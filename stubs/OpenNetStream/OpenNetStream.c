/*
 * Stand-in for the YS cloud SDK (YSDLL\OpenNetStream.dll), a Windows-only native library that talks
 * to the vendor's cloud. It has only what runs here: the device-info query, freeing its reply, the
 * last error code and shutting down. Its data lives in the folder that the environment variable
 * OPENSDK_DATA names: the file "token" holds the valid access token, and "<serial>.json" the
 * channels of each known device, as the JSON array that the reply carries in "data".
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define ERR_DEVICE_NOT_FOUND 20002

static int last_error;

/* The whole of a file in the data folder, to be freed by the caller, or NULL. */
static char *read_data_file(const char *name)
{
    const char *dir = getenv("OPENSDK_DATA");
    char path[1024];
    FILE *file;
    char *text;
    long size;
    snprintf(path, sizeof path, "%s/%s", dir ? dir : ".", name);
    if (!(file = fopen(path, "rb")))
        return NULL;
    fseek(file, 0, SEEK_END);
    size = ftell(file);
    rewind(file);
    text = malloc(size + 1);
    text[fread(text, 1, size, file)] = '\0';
    fclose(file);
    return text;
}

/* On success *json is a reply of *length bytes that the caller returns through OpenSDK_Data_Free. */
int OpenSDK_Data_GetDeviceInfo(const char *token, const char *serial, char **json, int *length)
{
    char name[300];
    char *valid = read_data_file("token");
    char *channels;
    int token_ok = valid && (valid[strcspn(valid, "\r\n")] = '\0', strcmp(valid, token) == 0);
    free(valid);
    *json = NULL;
    *length = 0;
    if (!token_ok) {
        *json = strdup("{\"result\":{\"code\":\"10002\",\"msg\":\"accessToken expired\"}}");
    } else {
        snprintf(name, sizeof name, "%s.json", serial);
        if (!(channels = read_data_file(name))) {
            last_error = ERR_DEVICE_NOT_FOUND;
            return -1;
        }
        *json = malloc(strlen(channels) + 64);
        sprintf(*json, "{\"result\":{\"code\":\"200\",\"data\":%s}}", channels);
        free(channels);
    }
    *length = (int)strlen(*json);
    return 0;
}

int OpenSDK_Data_Free(void *buffer)
{
    free(buffer);
    return 0;
}

int OpenSDK_GetLastErrorCode(void)
{
    return last_error;
}

int OpenSDK_FiniLib(void)
{
    return 0;
}
