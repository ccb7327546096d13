/*
 * Plain stand-ins, for Linux, of two things the bootloader host talks to:
 *  - the Win32 calls that CDriver_HID makes through HID_API (kernel32.dll and hid.dll are
 *    mapped to this library by the program's .config);
 *  - the board itself. A board is a file in the devices folder; each 64-byte packet written
 *    to it is appended as one line of hex to "<device file>.log" and answered with one 64-byte
 *    status reply: the hex on the device file's second line, if any, else bytes 0 and 1 of 0x20
 *    (success), then zeros. A read with no reply waiting fails, as a timed-out read would; once
 *    the device file is gone, writes and reads fail.
 * The CyUSB replacement calls BoardWrite and BoardRead for its bulk transfers.
 */

#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

#define PACKET_SIZE 64
#define REPORT_SIZE (PACKET_SIZE + 1) /* report ID + packet */
#define MAX_BOARDS 16
#define INVALID_HANDLE_VALUE ((handle_t *)-1)
#define HIDP_STATUS_SUCCESS 0x00110000

/* A HID handle names its board; an event handle names none. */
typedef struct { char *path; } handle_t;

/* Replies waiting, one slot a board. */
static struct { char path[4096]; int waiting; } boards[MAX_BOARDS];

static int *Waiting(const char *path)
{
    int i;
    for (i = 0; i < MAX_BOARDS && boards[i].path[0]; i++)
        if (strcmp(boards[i].path, path) == 0)
            return &boards[i].waiting;
    if (i == MAX_BOARDS)
        i = 0;
    snprintf(boards[i].path, sizeof boards[i].path, "%s", path);
    boards[i].waiting = 0;
    return &boards[i].waiting;
}

int BoardWrite(const char *path, const unsigned char *packet)
{
    char log[4200];
    FILE *file;
    int i;

    if (access(path, F_OK) != 0)
        return 0;
    snprintf(log, sizeof log, "%s.log", path);
    if ((file = fopen(log, "a")) == NULL)
        return 0;
    for (i = 0; i < PACKET_SIZE; i++)
        fprintf(file, "%02X", packet[i]);
    fprintf(file, "\n");
    fclose(file);
    (*Waiting(path))++;
    return 1;
}

int BoardRead(const char *path, unsigned char *reply)
{
    int *waiting = Waiting(path);
    char line[4096];
    unsigned byte;
    FILE *file;
    int i;

    if (*waiting == 0 || (file = fopen(path, "r")) == NULL)
        return 0;
    (*waiting)--;
    memset(reply, 0, PACKET_SIZE);
    reply[0] = reply[1] = 0x20;
    if (fgets(line, sizeof line, file) && fgets(line, sizeof line, file))
        for (i = 0; i < PACKET_SIZE && sscanf(line + 2 * i, "%2x", &byte) == 1; i++)
            reply[i] = byte;
    fclose(file);
    return 1;
}

static int IsBoard(handle_t *h)
{
    return h != NULL && h != INVALID_HANDLE_VALUE && h->path != NULL;
}

/* kernel32.dll */

handle_t *CreateFile(const char *name, unsigned access_mode, unsigned share_mode, unsigned security,
                     unsigned creation, unsigned attributes, unsigned template_file)
{
    handle_t *h;

    if (access(name, F_OK) != 0)
        return INVALID_HANDLE_VALUE;
    h = calloc(1, sizeof *h);
    h->path = strdup(name);
    return h;
}

handle_t *CreateEvent(void *attributes, int manual_reset, int initial_state, const char *name)
{
    return calloc(1, sizeof(handle_t));
}

int CloseHandle(handle_t *h)
{
    if (h == NULL || h == INVALID_HANDLE_VALUE)
        return 0;
    free(h->path);
    free(h);
    return 1;
}

int SetCommTimeouts(handle_t *h, const void *timeouts)
{
    return IsBoard(h);
}

int WriteFile(handle_t *h, const unsigned char *buffer, unsigned size, unsigned *written, void *overlapped)
{
    if (!IsBoard(h) || size != REPORT_SIZE || !BoardWrite(h->path, buffer + 1))
        return 0;
    *written = size;
    return 1;
}

int ReadFile(handle_t *h, unsigned char *buffer, unsigned size, unsigned *read, void *overlapped)
{
    if (!IsBoard(h) || size != REPORT_SIZE || !BoardRead(h->path, buffer + 1))
        return 0;
    buffer[0] = 0; /* report ID */
    *read = size;
    return 1;
}

/* hid.dll */

int HidD_GetPreparsedData(handle_t *h, void **preparsed)
{
    if (!IsBoard(h))
        return 0;
    *preparsed = h;
    return 1;
}

int HidD_FreePreparsedData(void *preparsed)
{
    return 1; /* the preparsed data is the handle itself */
}

int HidP_GetCaps(void *preparsed, unsigned short *caps)
{
    memset(caps, 0, 32 * sizeof *caps); /* HIDP_CAPS: 32 ushorts */
    caps[2] = REPORT_SIZE; /* InputReportByteLength */
    caps[3] = REPORT_SIZE; /* OutputReportByteLength */
    return HIDP_STATUS_SUCCESS;
}

int HidD_FlushQueue(handle_t *h)
{
    if (!IsBoard(h))
        return 0;
    *Waiting(h->path) = 0;
    return 1;
}
