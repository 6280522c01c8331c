/*
 * Stand-in for the modem-control lines (DTR, RTS, CTS, DSR, ...) of a real serial adapter,
 * which a pseudo-terminal lacks. The serial adapters are run against stubs/obd2Emulator through
 * a pseudo-terminal that socat links to the emulator's TCP port; Mono's SerialPort.Open sets
 * DTR/RTS with the TIOCM* ioctls, which a Linux pty refuses ("Inappropriate ioctl for device").
 *
 * Preloaded into mono (LD_PRELOAD=.../libptymodem.so), this wraps ioctl(): when a terminal
 * refuses TIOCMGET, TIOCMSET, TIOCMBIS or TIOCMBIC, the line state is kept here per file
 * descriptor and the call succeeds. Every other call passes through unchanged.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <unistd.h>

#define MAX_FD 1024

static int lines[MAX_FD];

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list ap;
    void *arg;
    int result;
    int saved;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (real_ioctl == NULL)
    {
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    }
    result = real_ioctl(fd, request, arg);
    if (result != -1 || (errno != ENOTTY && errno != EINVAL) || fd < 0 || fd >= MAX_FD
        || (request != TIOCMGET && request != TIOCMSET && request != TIOCMBIS && request != TIOCMBIC))
    {
        return result;
    }
    saved = errno;
    if (!isatty(fd))
    {
        errno = saved;
        return result;
    }
    switch (request)
    {
    case TIOCMGET:
        *(int *)arg = lines[fd];
        break;
    case TIOCMSET:
        lines[fd] = *(int *)arg;
        break;
    case TIOCMBIS:
        lines[fd] |= *(int *)arg;
        break;
    default:
        lines[fd] &= ~*(int *)arg;
        break;
    }
    return 0;
}
