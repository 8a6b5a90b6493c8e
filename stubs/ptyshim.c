/* Stand-in support for the sensor stand-in (not part of the program): Mono's SerialPort.Open sets
 * the modem lines, which a pseudo-terminal refuses with ENOTTY. Loaded with LD_PRELOAD, this wraps
 * ioctl so that those modem-line requests succeed on a pseudo-terminal (TIOCMGET reports no lines).
 * A serial port holds no input from before it was opened, so setting the lines at open also drops
 * what the stand-in wrote while the port was closed. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <termios.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...) = 0;
    va_list ap;
    void *arg;
    int rc;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    rc = real_ioctl(fd, request, arg);
    if (rc == -1 && errno == ENOTTY &&
        (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
        if (request == TIOCMGET && arg)
            *(int *)arg = 0;
        if (request != TIOCMGET)
            tcflush(fd, TCIFLUSH);
        errno = 0;
        return 0;
    }
    return rc;
}
