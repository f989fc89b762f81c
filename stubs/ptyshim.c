/* Stand-in help for Mono 6.8, loaded with LD_PRELOAD: Mono's SerialPort.Open reads and sets the
 * modem lines with TIOCMGET and TIOCMSET, which a pty refuses with ENOTTY. Only where the real
 * ioctl fails so, TIOCMSET stores the lines and succeeds and TIOCMGET answers what TIOCMSET last
 * stored. Every other call is the real ioctl's. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

static int lines;

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, void *);
    va_list args;
    void *arg;
    int result;

    va_start(args, request);
    arg = va_arg(args, void *);
    va_end(args);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    result = real_ioctl(fd, request, arg);
    if (result == -1 && errno == ENOTTY && arg) {
        if (request == TIOCMSET) {
            lines = *(int *)arg;
            return 0;
        }
        if (request == TIOCMGET) {
            *(int *)arg = lines;
            return 0;
        }
    }
    return result;
}
