/*
 * Stand-in for the Windows calls that reach the USB data loggers (winusb.dll, setupapi.dll,
 * kernel32.dll's CreateFile and user32.dll's device notification), for a machine that has
 * neither Windows nor a logger. It exports only the entry points that GeneaPCDriver declares,
 * and simulates the loggers themselves; the Bluetooth stand-in (stubs/InTheHand) asks it for the
 * same answers over its simulated radio link.
 *
 * JALSAVIO_LOGGERS names a folder with one subfolder a logger, made by makelogger (see the
 * README). A logger is plugged in while its folder holds the file "present". Its memory is the
 * folder's files: the GETID, calibration, configuration, trial and subject blocks as the
 * protocol carries them ("id", "calib", "config", "trial", "subject"), "pages" (the number of
 * recorded pages) and "clock" (the device clock's offset from this machine's local time, in
 * ms). SET commands and ERASE write there. Recorded pages are computed from a formula of the
 * page and point number. Optional files make faults: "stuckbusy" (erase never ends),
 * "writefail" (SET commands are refused), "badpages" (page numbers answered with an error).
 *
 * Plugging and unplugging are watched by a thread that posts WM_DEVICECHANGE to the window
 * registered for notification, through Mono's X11 message queue.
 */
#define _GNU_SOURCE
#include <dirent.h>
#include <dlfcn.h>
#include <errno.h>
#include <math.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/mman.h>
#include <sys/stat.h>
#include <sys/time.h>
#include <time.h>
#include <unistd.h>

#define EXPORT __attribute__((visibility("default")))
typedef int BOOL;

enum { GETSTATUS = 1, ERASE, SETTRIALINFO, GETTRIALINFO, GETMEMORY, SETTIME, GETID, GETCONFIG,
       SETCONFIG, GETSUBINFO, SETSUBINFO, GETCALIB, GETDATA = 0x12, SYNCTIME = 0x15,
       BEGINSTREAM = 0x32 };

#define ID_LEN 452
#define CALIB_LEN 28
#define CONFIG_LEN 45
#define TRIAL_LEN 180
#define SUBJECT_LEN 131
#define PAGE_LEN 1822
#define ERASE_BUSY_REPLIES 2

static const float FREQUENCIES[] = { 10, 20, 25, 30, 40, 50, 60, 66.7f, 75, 85.7f, 100, 1000, 500 };

/* ---- a logger's memory: files in its folder ---- */

static void file_path(char *out, const char *dir, const char *name)
{
    snprintf(out, PATH_MAX, "%s/%s", dir, name);
}

static int exists(const char *dir, const char *name)
{
    char p[PATH_MAX];
    file_path(p, dir, name);
    return access(p, F_OK) == 0;
}

/* Reads a block, zero-filled past what the file holds. */
static void read_block(const char *dir, const char *name, uint8_t *buf, int len)
{
    char p[PATH_MAX];
    memset(buf, 0, len);
    file_path(p, dir, name);
    FILE *f = fopen(p, "rb");
    if (f) {
        if (fread(buf, 1, len, f)) {}
        fclose(f);
    }
}

static void write_block(const char *dir, const char *name, const uint8_t *buf, int len)
{
    char p[PATH_MAX];
    file_path(p, dir, name);
    FILE *f = fopen(p, "wb");
    if (f) {
        fwrite(buf, 1, len, f);
        fclose(f);
    }
}

static long long read_number(const char *dir, const char *name)
{
    char text[32];
    read_block(dir, name, (uint8_t *)text, sizeof text - 1);
    return atoll(text);
}

static void write_number(const char *dir, const char *name, long long value)
{
    char text[32];
    int n = snprintf(text, sizeof text, "%lld\n", value);
    write_block(dir, name, (uint8_t *)text, n);
}

/* True when "badpages" lists the page number. */
static int bad_page(const char *dir, long page)
{
    char p[PATH_MAX];
    long listed;
    int found = 0;
    file_path(p, dir, "badpages");
    FILE *f = fopen(p, "r");
    if (!f)
        return 0;
    while (!found && fscanf(f, "%ld", &listed) == 1)
        found = listed == page;
    fclose(f);
    return found;
}

/* ---- times: 9 bytes of BCD, the year in two bytes and the milliseconds times ten ---- */

static int bcd(int v) { return ((v / 10) % 10) << 4 | v % 10; }
static int unbcd(int b) { return (b >> 4) * 10 + (b & 0x0f); }

static long long now_ms(void)
{
    struct timeval tv;
    gettimeofday(&tv, NULL);
    return (long long)tv.tv_sec * 1000 + tv.tv_usec / 1000;
}

/* Local time in ms, read as if it were UTC, so that a date's fields are this machine's. */
static long long local_ms(void)
{
    struct tm tm;
    long long ms = now_ms();
    time_t t = ms / 1000;
    localtime_r(&t, &tm);
    return (long long)timegm(&tm) * 1000 + ms % 1000;
}

static void pack_time(uint8_t *p, long long ms)
{
    struct tm tm;
    time_t t = ms / 1000;
    gmtime_r(&t, &tm);
    int year = tm.tm_year + 1900, msx10 = (int)(ms % 1000) * 10;
    p[0] = bcd(year / 100); p[1] = bcd(year % 100);
    p[2] = bcd(tm.tm_mon + 1); p[3] = bcd(tm.tm_mday);
    p[4] = bcd(tm.tm_hour); p[5] = bcd(tm.tm_min); p[6] = bcd(tm.tm_sec);
    p[7] = bcd(msx10 / 100); p[8] = bcd(msx10 % 100);
}

/* -1 when the fields do not form a date. */
static long long unpack_time(const uint8_t *p)
{
    struct tm tm = { 0 };
    tm.tm_year = unbcd(p[0]) * 100 + unbcd(p[1]) - 1900;
    tm.tm_mon = unbcd(p[2]) - 1;
    tm.tm_mday = unbcd(p[3]);
    tm.tm_hour = unbcd(p[4]); tm.tm_min = unbcd(p[5]); tm.tm_sec = unbcd(p[6]);
    if (tm.tm_year < 70 || tm.tm_mon < 0 || tm.tm_mon > 11 || tm.tm_mday < 1)
        return -1;
    return (long long)timegm(&tm) * 1000 + (unbcd(p[7]) * 100 + unbcd(p[8])) / 10;
}

static long long device_time(const char *dir)
{
    return local_ms() + read_number(dir, "clock");
}

/* ---- recorded data ---- */

static float frequency(const uint8_t *config)
{
    int id = config[0];
    return id >= 1 && id <= (int)(sizeof FREQUENCIES / sizeof *FREQUENCIES) ? FREQUENCIES[id - 1] : 100;
}

/* One data point: 12-bit x, y and z, 10-bit light and the button, in six bytes. */
static void pack_point(uint8_t *p, int x, int y, int z, int light, int button)
{
    p[0] = (x >> 4) & 0xff;
    p[1] = ((x & 0x0f) << 4) | ((y >> 8) & 0x0f);
    p[2] = y & 0xff;
    p[3] = (z >> 4) & 0xff;
    p[4] = ((z & 0x0f) << 4) | ((light >> 6) & 0x0f);
    p[5] = ((light & 0x3f) << 2) | (button ? 2 : 0);
}

/* The sample at time t seconds: a slow swing of the wrist on x and y, gravity on z. */
static void sample(double t, int *x, int *y, int *z, int *light, int *button)
{
    *x = (int)lround(180 * sin(t * 0.7));
    *y = (int)lround(180 * cos(t * 0.7) - 40);
    *z = (int)lround(-256 + 60 * sin(t * 0.13));
    *light = (int)((long long)(t * 3) % 1024);
    *button = ((long)t % 60) < 2;
}

static int battery_raw(const uint8_t *id)
{
    return 250 + (id[5] % 10) * 4;
}

/* The 22-byte page header then 300 points, of page sequence (from 0) recorded from start. */
static void make_page(const uint8_t *id, const uint8_t *config, long long start, long sequence, int status, uint8_t *page)
{
    float freq = frequency(config);
    long long t0 = start + (long long)(sequence * 300 * 1000.0 / freq);
    int temperature = 275 + (int)(sequence % 8), volts = battery_raw(id);
    memcpy(page, id, 6);
    page[6] = (sequence >> 16) & 0xff; page[7] = (sequence >> 8) & 0xff; page[8] = sequence & 0xff;
    pack_time(page + 9, t0);
    page[18] = (temperature >> 2) & 0xff;
    page[19] = ((temperature & 3) << 6) | ((volts >> 4) & 0x3f);
    page[20] = ((volts & 0x0f) << 4) | (status & 0x0f);
    page[21] = config[0];
    for (int i = 0; i < 300; i++) {
        int x, y, z, light, button;
        sample(sequence * 300.0 / freq + i / freq, &x, &y, &z, &light, &button);
        pack_point(page + 22 + i * 6, x, y, z, light, button);
    }
}

/* GeneaDeviceStatus: not configured, finished, ready by start mode, busy while erasing. */
static int device_status(const char *dir, const uint8_t *config)
{
    static const int ready[] = { 0, 3, 4, 5, 6 };
    if (exists(dir, "erasing"))
        return 7;
    if (read_number(dir, "pages") > 0)
        return 2;
    return config[3] < 5 ? ready[config[3]] : 0;
}

static void make_status(const char *dir, uint8_t *s)
{
    uint8_t id[ID_LEN], config[CONFIG_LEN];
    int x, y, z, light, button, temperature, volts;
    read_block(dir, "id", id, ID_LEN);
    read_block(dir, "config", config, CONFIG_LEN);
    long long t = device_time(dir);
    sample(t / 1000.0, &x, &y, &z, &light, &button);
    pack_point(s, x, y, z, light, button);
    /* The temperature drifts around 25.5 deg.C (raw 277) with the clock. */
    temperature = (int)lround(277 + 4 * sin(t / 1000.0 * 0.3));
    volts = battery_raw(id);
    s[5] = (s[5] & 0xfc) | ((temperature >> 8) & 3);
    s[6] = temperature & 0xff;
    s[7] = (volts >> 2) & 0xff;
    s[8] = ((volts & 3) << 6) | (button ? 0x20 : 0) | device_status(dir, config);
    pack_time(s + 9, t);
}

/* ---- the protocol ---- */

/* Bytes that follow the command byte. */
EXPORT int logger_payload_length(uint8_t command)
{
    switch (command) {
    case SETTRIALINFO: return TRIAL_LEN;
    case SETTIME: return 9;
    case SETCONFIG: return CONFIG_LEN;
    case SETSUBINFO: return SUBJECT_LEN;
    case GETDATA: return 6;
    default: return 0;
    }
}

static int reply_ok(uint8_t *reply, const uint8_t *data, int len)
{
    reply[0] = 'O'; reply[1] = 'K';
    if (len)
        memcpy(reply + 2, data, len);
    return 2 + len;
}

static int reply_code(uint8_t *reply, const char *code)
{
    reply[0] = code[0]; reply[1] = code[1];
    return 2;
}

static int set_block(const char *dir, const char *name, const uint8_t *data, int len, uint8_t *reply)
{
    if (exists(dir, "writefail"))
        return reply_code(reply, "ER");
    write_block(dir, name, data, len);
    return reply_ok(reply, NULL, 0);
}

/* Erasing takes ERASE_BUSY_REPLIES answers of busy before it answers OK. */
static int erase(const char *dir, uint8_t *reply)
{
    if (exists(dir, "stuckbusy"))
        return reply_code(reply, "BY");
    if (!exists(dir, "erasing")) {
        write_number(dir, "erasing", ERASE_BUSY_REPLIES);
        return reply_code(reply, "BY");
    }
    long long left = read_number(dir, "erasing") - 1;
    if (left > 0) {
        write_number(dir, "erasing", left);
        return reply_code(reply, "BY");
    }
    char p[PATH_MAX];
    file_path(p, dir, "erasing");
    unlink(p);
    write_number(dir, "pages", 0);
    return reply_ok(reply, NULL, 0);
}

/* Pages first to first+count-1, numbered from 1, each "OK" and its 1822 bytes; a page that is
 * not recorded, or listed bad, answers "ER" and zeros. */
static int get_data(const char *dir, const uint8_t *msg, uint8_t *reply, int cap)
{
    uint8_t id[ID_LEN], config[CONFIG_LEN];
    long first = msg[1] << 16 | msg[2] << 8 | msg[3], count = msg[4] << 16 | msg[5] << 8 | msg[6];
    long pages = (long)read_number(dir, "pages");
    read_block(dir, "id", id, ID_LEN);
    read_block(dir, "config", config, CONFIG_LEN);
    long long start = unpack_time(config + 4);
    if (start < 0)
        start = unpack_time(config + 36);
    int len = 0;
    for (long page = first; page < first + count && len + 2 + PAGE_LEN <= cap; page++) {
        if (page < 1 || page > pages || bad_page(dir, page)) {
            len += reply_code(reply + len, "ER");
            memset(reply + len, 0, PAGE_LEN);
        } else {
            len += reply_ok(reply + len, NULL, 0);
            make_page(id, config, start, page - 1, 2, reply + len);
        }
        len += PAGE_LEN;
    }
    return len;
}

/* Carries out one command and its payload; writes the reply and returns its length. */
EXPORT int logger_command(const char *dir, const uint8_t *msg, int len, uint8_t *reply, int cap)
{
    uint8_t block[ID_LEN];
    if (len < 1 + logger_payload_length(msg[0]) || cap < 2 + ID_LEN)
        return reply_code(reply, "ER");
    switch (msg[0]) {
    case GETSTATUS:
        make_status(dir, block);
        return reply_ok(reply, block, 18);
    case ERASE:
        return erase(dir, reply);
    case SETTRIALINFO:
        return set_block(dir, "trial", msg + 1, TRIAL_LEN, reply);
    case GETTRIALINFO:
        read_block(dir, "trial", block, TRIAL_LEN);
        return reply_ok(reply, block, TRIAL_LEN);
    case GETMEMORY: {
        long pages = (long)read_number(dir, "pages");
        uint8_t memory[3] = { (pages >> 16) & 0xff, (pages >> 8) & 0xff, pages & 0xff };
        return reply_ok(reply, memory, 3);
    }
    case SETTIME: {
        long long t = unpack_time(msg + 1);
        if (t < 0 || exists(dir, "writefail"))
            return reply_code(reply, "ER");
        write_number(dir, "clock", t - local_ms());
        return reply_ok(reply, NULL, 0);
    }
    case GETID:
        read_block(dir, "id", block, ID_LEN);
        return reply_ok(reply, block, ID_LEN);
    case GETCONFIG:
        read_block(dir, "config", block, CONFIG_LEN);
        return reply_ok(reply, block, CONFIG_LEN);
    case SETCONFIG:
        return set_block(dir, "config", msg + 1, CONFIG_LEN, reply);
    case GETSUBINFO:
        read_block(dir, "subject", block, SUBJECT_LEN);
        return reply_ok(reply, block, SUBJECT_LEN);
    case SETSUBINFO:
        return set_block(dir, "subject", msg + 1, SUBJECT_LEN, reply);
    case GETCALIB:
        read_block(dir, "calib", block, CALIB_LEN);
        return reply_ok(reply, block, CALIB_LEN);
    case GETDATA:
        return get_data(dir, msg, reply, cap);
    case SYNCTIME:
        pack_time(block, device_time(dir));
        return reply_ok(reply, block, 9);
    case BEGINSTREAM:
        read_block(dir, "id", block, ID_LEN);
        return strncmp((char *)block + 227, "GENEAir", 7) == 0 ? reply_ok(reply, NULL, 0) : reply_code(reply, "ER");
    default:
        return reply_code(reply, "ER");
    }
}

/* Live page sequence of a streaming device, timed from now; returns the frequency. */
EXPORT float logger_live_page(const char *dir, unsigned sequence, uint8_t *page)
{
    uint8_t id[ID_LEN], config[CONFIG_LEN];
    read_block(dir, "id", id, ID_LEN);
    read_block(dir, "config", config, CONFIG_LEN);
    make_page(id, config, device_time(dir) - (long long)(sequence * 300 * 1000.0 / frequency(config)), sequence, 8, page);
    return frequency(config);
}

/* ---- making a logger (for makelogger) ---- */

static void put_text(uint8_t *p, const char *text, int len)
{
    memset(p, ' ', len);
    memcpy(p, text, strlen(text) < (size_t)len ? strlen(text) : (size_t)len);
}

static void put_short(uint8_t *p, int v)
{
    p[0] = (v >> 8) & 0xff;
    p[1] = v & 0xff;
}

/* Writes a logger's folder: identity of the type, calibration, a configuration recording at
 * 100 Hz (10 Hz for GENEAir) that started a day ago, blank trial and subject, and pages. */
EXPORT int logger_make(const char *dir, const char *serial, const char *type, long pages)
{
    uint8_t id[ID_LEN] = { 0 }, calib[CALIB_LEN] = { 0 }, config[CONFIG_LEN] = { 0 }, blank[TRIAL_LEN] = { 0 };
    int geneair = strcmp(type, "GENEAir") == 0;
    if (mkdir(dir, 0755) && errno != EEXIST)
        return -1;
    put_text(id, serial, 6);
    pack_time(id + 6, local_ms() - 400LL * 86400 * 1000);
    put_text(id + 187, "-16 to 16", 20);
    put_text(id + 207, "0.0078", 20);
    put_text(id + 227, type, 20);
    put_text(id + 247, "1.1", 20);
    put_text(id + 267, "Ver06.17 08June2014", 20);
    id[287] = 5;
    put_text(id + 288, "Li-Ion 240mAh", 20);
    put_text(id + 308, "g", 20);
    id[329] = 1;
    put_text(id + 330, "0 to 3000 lux", 20);
    put_text(id + 350, "5", 20);
    put_text(id + 370, "lux", 20);
    id[390] = 1;
    put_text(id + 391, "0 to 60 deg. C", 20);
    put_text(id + 411, "0.25", 20);
    put_text(id + 431, "deg. C", 20);
    id[451] = 1;
    put_short(calib, 25600); put_short(calib + 2, -640);
    put_short(calib + 4, 25500); put_short(calib + 6, 320);
    put_short(calib + 8, 25700); put_short(calib + 10, -160);
    put_short(calib + 12, 300); put_short(calib + 14, 900);
    put_text(calib + 18, serial, 10);
    config[0] = geneair ? 1 : 11;
    put_short(config + 1, 168);
    config[3] = 1;
    pack_time(config + 4, local_ms() - 86400LL * 1000);
    pack_time(config + 36, local_ms() - 86400LL * 1000 - 60000);
    write_block(dir, "id", id, ID_LEN);
    write_block(dir, "calib", calib, CALIB_LEN);
    write_block(dir, "config", config, CONFIG_LEN);
    write_block(dir, "trial", blank, TRIAL_LEN);
    blank[25] = blank[30] = 2; /* sex and handedness not given */
    write_block(dir, "subject", blank, SUBJECT_LEN);
    write_number(dir, "pages", pages);
    write_number(dir, "clock", 0);
    write_number(dir, "present", 1);
    return 0;
}

/* ---- kernel32 and WinUSB: an open logger ---- */

#define TRUE 1
#define FALSE 0

typedef struct {
    char mono_guard[64]; /* zeros: Mono takes the handle for one of its own when it closes it */
    char dir[PATH_MAX];
    uint8_t *queue;      /* replies not yet read */
    int queued, read;
    pthread_mutex_t lock;
} Logger;

static const char *loggers_folder(void)
{
    const char *folder = getenv("JALSAVIO_LOGGERS");
    return folder && *folder ? folder : NULL;
}

/* The logger folder named in a device path "\\?\usb#vid_1a8d&pid_0001#<folder>#{guid}". */
static int path_folder(const char *path, char *dir)
{
    const char *folder = loggers_folder(), *a = strchr(path, '#'), *b, *c;
    if (!folder || !a || !(b = strchr(a + 1, '#')) || !(c = strchr(b + 1, '#')))
        return 0;
    snprintf(dir, PATH_MAX, "%s/%.*s", folder, (int)(c - b - 1), b + 1);
    return exists(dir, "present");
}

EXPORT void *CreateFile(const char *name, uint32_t access, int share, void *security, int disposition, int flags, int templ)
{
    char dir[PATH_MAX];
    if (!path_folder(name, dir))
        return (void *)-1;
    Logger *logger = calloc(1, sizeof *logger);
    strcpy(logger->dir, dir);
    pthread_mutex_init(&logger->lock, NULL);
    return logger;
}

typedef struct __attribute__((packed)) {
    uint8_t RequestType, Request;
    uint16_t Value, Index, Length;
} WINUSB_SETUP_PACKET;

typedef struct {
    uint8_t bLength, bDescriptorType, bInterfaceNumber, bAlternateSetting, bNumEndpoints,
            bInterfaceClass, bInterfaceSubClass, bInterfaceProtocol, iInterface;
} USB_INTERFACE_DESCRIPTOR;

typedef struct {
    int PipeType;
    uint8_t PipeId;
    uint16_t MaximumPacketSize;
    uint8_t Interval;
} WINUSB_PIPE_INFORMATION;

EXPORT BOOL WinUsb_Initialize(void *device, void **iface)
{
    *iface = device;
    return device != NULL && device != (void *)-1;
}

EXPORT BOOL WinUsb_Free(void *iface) { return TRUE; }
EXPORT BOOL WinUsb_ResetPipe(void *iface, uint8_t pipe) { return TRUE; }
EXPORT BOOL WinUsb_SetPipePolicy(void *iface, uint8_t pipe, uint32_t type, uint32_t len, void *value) { return TRUE; }

EXPORT BOOL WinUsb_QueryDeviceInformation(void *iface, uint32_t type, uint32_t *len, uint8_t *buffer)
{
    if (*len >= 1)
        buffer[0] = 1;
    *len = 1;
    return TRUE;
}

EXPORT BOOL WinUsb_QueryInterfaceSettings(void *iface, uint8_t alt, USB_INTERFACE_DESCRIPTOR *d)
{
    memset(d, 0, sizeof *d);
    d->bLength = sizeof *d;
    d->bDescriptorType = 4;
    d->bNumEndpoints = 2;
    d->bInterfaceClass = 0xff;
    return TRUE;
}

/* One bulk IN pipe (0x81) and one bulk OUT pipe (0x01). */
EXPORT BOOL WinUsb_QueryPipe(void *iface, uint8_t alt, uint8_t index, WINUSB_PIPE_INFORMATION *info)
{
    if (index > 1)
        return FALSE;
    info->PipeType = 2;
    info->PipeId = index == 0 ? 0x81 : 0x01;
    info->MaximumPacketSize = 512;
    info->Interval = 0;
    return TRUE;
}

EXPORT BOOL WinUsb_FlushPipe(void *iface, uint8_t pipe)
{
    Logger *logger = iface;
    pthread_mutex_lock(&logger->lock);
    logger->queued = logger->read = 0;
    pthread_mutex_unlock(&logger->lock);
    return TRUE;
}

static BOOL write_command(Logger *logger, const uint8_t *buffer, uint32_t length, uint32_t *transferred)
{
    if (!exists(logger->dir, "present") || length < 1)
        return FALSE;
    int cap = 2 + ID_LEN;
    if (buffer[0] == GETDATA && length >= 7)
        cap += (2 + PAGE_LEN) * (buffer[4] << 16 | buffer[5] << 8 | buffer[6]);
    uint8_t *reply = malloc(cap);
    int n = logger_command(logger->dir, buffer, (int)length, reply, cap);
    pthread_mutex_lock(&logger->lock);
    logger->queue = realloc(logger->queue, logger->queued + n);
    memcpy(logger->queue + logger->queued, reply, n);
    logger->queued += n;
    pthread_mutex_unlock(&logger->lock);
    free(reply);
    *transferred = length;
    return TRUE;
}

/* A read takes what is queued, up to length; with nothing queued it fails at once. */
static BOOL read_reply(Logger *logger, uint8_t *buffer, uint32_t length, uint32_t *transferred)
{
    pthread_mutex_lock(&logger->lock);
    int n = logger->queued - logger->read;
    if (n > (int)length)
        n = (int)length;
    if (n > 0) {
        memcpy(buffer, logger->queue + logger->read, n);
        logger->read += n;
        if (logger->read == logger->queued)
            logger->queued = logger->read = 0;
    }
    pthread_mutex_unlock(&logger->lock);
    *transferred = n > 0 ? n : 0;
    return n > 0;
}

/* Vendor requests: 0x41 sends a command, 0xC1 reads its reply. */
EXPORT BOOL WinUsb_ControlTransfer(void *iface, WINUSB_SETUP_PACKET setup, uint8_t *buffer, uint32_t length, uint32_t *transferred, void *overlapped)
{
    return setup.RequestType & 0x80 ? read_reply(iface, buffer, length, transferred) : write_command(iface, buffer, length, transferred);
}

EXPORT BOOL WinUsb_WritePipe(void *iface, uint8_t pipe, const uint8_t *buffer, uint32_t length, uint32_t *transferred, void *overlapped)
{
    return write_command(iface, buffer, length, transferred);
}

EXPORT BOOL WinUsb_ReadPipe(void *iface, uint8_t pipe, uint8_t *buffer, uint32_t length, uint32_t *transferred, void *overlapped)
{
    return read_reply(iface, buffer, length, transferred);
}

/* ---- setupapi: the loggers plugged in ---- */

typedef struct {
    int count;
    char paths[64][PATH_MAX];
} DeviceInfoSet;

typedef struct {
    uint32_t cbSize;
    uint8_t InterfaceClassGuid[16];
    uint32_t Flags;
    uintptr_t Reserved;
} SP_DEVICE_INTERFACE_DATA;

/* The names of the folders of the loggers plugged in, sorted; returns how many. */
static int present_loggers(char names[][256], int max)
{
    const char *folder = loggers_folder();
    DIR *d = folder ? opendir(folder) : NULL;
    struct dirent *e;
    int n = 0;
    if (!d)
        return 0;
    while ((e = readdir(d)) && n < max) {
        char dir[PATH_MAX];
        if (e->d_name[0] == '.')
            continue;
        snprintf(dir, sizeof dir, "%s/%s", folder, e->d_name);
        if (exists(dir, "present"))
            snprintf(names[n++], 256, "%s", e->d_name);
    }
    closedir(d);
    qsort(names, n, 256, (int (*)(const void *, const void *))strcmp);
    return n;
}

static void device_path(char *out, const char *name)
{
    snprintf(out, PATH_MAX, "\\\\?\\usb#vid_1a8d&pid_0001#%s#{6b2b4e3a-8c1f-4d5e-9a77-2f3e5c1d0b91}", name);
}

EXPORT void *SetupDiGetClassDevs(const void *guid, const char *enumerator, void *parent, uint32_t flags)
{
    char names[64][256];
    DeviceInfoSet *set = calloc(1, sizeof *set);
    set->count = present_loggers(names, 64);
    for (int i = 0; i < set->count; i++)
        device_path(set->paths[i], names[i]);
    return set;
}

EXPORT BOOL SetupDiEnumDeviceInterfaces(DeviceInfoSet *set, void *info, const uint8_t *guid, uint32_t index, SP_DEVICE_INTERFACE_DATA *data)
{
    if ((int)index >= set->count) {
        errno = 259; /* ERROR_NO_MORE_ITEMS */
        return FALSE;
    }
    memcpy(data->InterfaceClassGuid, guid, 16);
    data->Flags = 1;
    data->Reserved = index;
    return TRUE;
}

/* The detail block is a size followed by the path; without room it gives the size needed. */
EXPORT BOOL SetupDiGetDeviceInterfaceDetail(DeviceInfoSet *set, SP_DEVICE_INTERFACE_DATA *data, uint8_t *detail, uint32_t size, uint32_t *required, void *info)
{
    const char *path = set->paths[data->Reserved];
    uint32_t needed = 4 + strlen(path) + 1;
    if (required)
        *required = needed;
    if (!detail || size < needed) {
        errno = 122; /* ERROR_INSUFFICIENT_BUFFER */
        return FALSE;
    }
    strcpy((char *)detail + 4, path);
    return TRUE;
}

EXPORT BOOL SetupDiDestroyDeviceInfoList(DeviceInfoSet *set)
{
    free(set);
    return TRUE;
}

/* ---- user32: device notification through Mono's X11 message queue ---- */

typedef struct {
    int type;
    unsigned long serial;
    int send_event;
    void *display;
    unsigned long window;
    unsigned long message_type;
    int format;
    long l[5];
} ClientMessage;

typedef struct {
    uint32_t size, devicetype, reserved;
    uint8_t classguid[16];
    char name[PATH_MAX];
} DEV_BROADCAST_DEVICEINTERFACE;

#define SLOTS 64
static DEV_BROADCAST_DEVICEINTERFACE *slots; /* below 2 GiB: a posted message carries 32 bits */
static int next_slot;
static pthread_t watcher;
static volatile int watching;
static unsigned long notified_window;
static void *our_display;
static int (*previous_handler)(void *, void *);

/* Errors of this thread's display (a window gone) are ignored; others go to the program's. */
static int x_error(void *display, void *error)
{
    return display == our_display || !previous_handler ? 0 : previous_handler(display, error);
}

static DEV_BROADCAST_DEVICEINTERFACE *low_slots(void)
{
    size_t size = SLOTS * sizeof(DEV_BROADCAST_DEVICEINTERFACE);
    for (uintptr_t hint = 0x10000000; hint < 0x70000000; hint += 0x08000000) {
        void *p = mmap((void *)hint, size, PROT_READ | PROT_WRITE, MAP_PRIVATE | MAP_ANONYMOUS, -1, 0);
        if (p == MAP_FAILED)
            continue;
        if ((uintptr_t)p + size < 0x80000000u)
            return p;
        munmap(p, size);
    }
    return NULL;
}

static void *watch(void *unused)
{
    char before[64][256], now[64][256];
    int nbefore = present_loggers(before, 64);
    void *x11 = dlopen("libX11.so.6", RTLD_NOW | RTLD_GLOBAL);
    void *(*open_display)(const char *) = x11 ? dlsym(x11, "XOpenDisplay") : NULL;
    unsigned long (*intern_atom)(void *, const char *, int) = x11 ? dlsym(x11, "XInternAtom") : NULL;
    int (*send_event)(void *, unsigned long, int, long, void *) = x11 ? dlsym(x11, "XSendEvent") : NULL;
    int (*flush)(void *) = x11 ? dlsym(x11, "XFlush") : NULL;
    int (*(*set_error_handler)(int (*)(void *, void *)))(void *, void *) = x11 ? dlsym(x11, "XSetErrorHandler") : NULL;
    our_display = open_display ? open_display(NULL) : NULL;
    if (!our_display || !slots)
        return NULL;
    previous_handler = set_error_handler(x_error);
    unsigned long atom = intern_atom(our_display, "_SWF_PostMessageAtom", 0);

    while (watching) {
        usleep(250000);
        int nnow = present_loggers(now, 64);
        for (int pass = 0; pass < 2; pass++) {
            /* arrivals: in now, not before; removals: in before, not now */
            char (*a)[256] = pass ? before : now, (*b)[256] = pass ? now : before;
            int na = pass ? nbefore : nnow, nb = pass ? nnow : nbefore;
            for (int i = 0; i < na; i++) {
                int found = 0;
                for (int j = 0; j < nb && !found; j++)
                    found = strcmp(a[i], b[j]) == 0;
                if (found)
                    continue;
                DEV_BROADCAST_DEVICEINTERFACE *slot = &slots[next_slot++ % SLOTS];
                slot->devicetype = 5;
                device_path(slot->name, a[i]);
                slot->size = 28 + strlen(slot->name) + 1;
                ClientMessage ev[4] = { { 0 } };
                ev[0].type = 33;
                ev[0].window = notified_window;
                ev[0].message_type = atom;
                ev[0].format = 32;
                ev[0].l[0] = notified_window;
                ev[0].l[1] = 0x219;
                ev[0].l[2] = pass ? 0x8004 : 0x8000;
                ev[0].l[3] = (long)(uintptr_t)slot;
                send_event(our_display, notified_window, 0, 0, ev);
                flush(our_display);
            }
        }
        memcpy(before, now, sizeof now);
        nbefore = nnow;
    }
    return NULL;
}

/* One window at a time is notified: registering another takes over from the first. */
EXPORT void *RegisterDeviceNotification(void *window, void *filter, uint32_t flags)
{
    notified_window = (unsigned long)(uintptr_t)window;
    if (watching)
        return &watcher;
    if (!slots)
        slots = low_slots();
    watching = 1;
    pthread_create(&watcher, NULL, watch, NULL);
    return &watcher;
}

EXPORT BOOL UnregisterDeviceNotification(void *handle)
{
    if (!watching)
        return FALSE;
    watching = 0;
    pthread_join(watcher, NULL);
    return TRUE;
}
