/* Stand-in for a serial line's modem-control lines on a pseudo-terminal.
 * Mono's SerialPort sets DTR and RTS with TIOCMGET/TIOCMSET (and TIOCMBIS/TIOCMBIC),
 * which a pty refuses with ENOTTY. Preloaded (LD_PRELOAD), this library lets those
 * ioctls succeed on a pty, with no line set, and leaves every other call as it is.
 * Build: gcc -shared -fPIC -o stubs/serial.so stubs/serial.c -ldl */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <string.h>
#include <sys/ioctl.h>
#include <unistd.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list args;
    void *arg;
    const char *name;
    int result, error;

    va_start(args, request);
    arg = va_arg(args, void *);
    va_end(args);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    result = real_ioctl(fd, request, arg);
    error = errno;
    if (result == -1 && error == ENOTTY
        && (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)
        && (name = ttyname(fd)) != NULL && strncmp(name, "/dev/pts/", 9) == 0) {
        if (request == TIOCMGET)
            *(int *)arg = 0;
        return 0;
    }
    errno = error;
    return result;
}
