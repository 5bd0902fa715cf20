/*
 * Makes a simulated logger for the USB and Bluetooth stand-ins (see jalsaviologger.c):
 *   makelogger FOLDER SERIAL [TYPE [PAGES]]
 * FOLDER is the logger's own folder, inside $JALSAVIO_LOGGERS (USB) or $JALSAVIO_BLUETOOTH;
 * SERIAL is six digits; TYPE is VelmeFen (the default), GENEAction, GENEAsleep or GENEAir;
 * PAGES is the number of recorded pages (default 300). The logger is plugged in; remove the
 * file FOLDER/present to unplug it.
 */
#include <stdio.h>
#include <stdlib.h>

int logger_make(const char *dir, const char *serial, const char *type, long pages);

int main(int argc, char **argv)
{
    if (argc < 3) {
        fprintf(stderr, "usage: makelogger FOLDER SERIAL [TYPE [PAGES]]\n");
        return 2;
    }
    return logger_make(argv[1], argv[2], argc > 3 ? argv[3] : "VelmeFen", argc > 4 ? atol(argv[4]) : 300) ? 1 : 0;
}
