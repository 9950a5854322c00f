/*
 * ioctl_preload.c - stand-in for the modem lines of a real serial port (not part of the product).
 *
 * LD_PRELOAD library for running the program, its tests and the transmitter simulator on a
 * socat pty pair instead of a serial port: Mono's SerialPort.Open asks the port for its modem
 * lines, which a pty does not have ("Inappropriate ioctl for device"). This library answers the
 * modem-control requests TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC as a port with no modem lines would
 * (success; TIOCMGET reports no lines) and passes every other ioctl on to the C library.
 *
 * Build: gcc -shared -fPIC -o stubs/libioctl_preload.so stubs/ioctl_preload.c -ldl
 * Use:   LD_PRELOAD=$PWD/stubs/libioctl_preload.so mono ...
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
	static int (*weiter)(int, unsigned long, ...);
	va_list ap;
	void *arg;

	va_start(ap, request);
	arg = va_arg(ap, void *);
	va_end(ap);

	switch (request) {
	case TIOCMGET:
		*(int *)arg = 0;
		return 0;
	case TIOCMSET:
	case TIOCMBIS:
	case TIOCMBIC:
		return 0;
	}
	if (!weiter)
		weiter = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
	return weiter(fd, request, arg);
}
