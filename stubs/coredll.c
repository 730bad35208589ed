/*
 * Stand-in for Windows CE's coredll: the window calls that the programs and the device drivers
 * make. A window here is a name and a procedure in a table; its handle is its place in the table
 * plus one. RegisterWindow and UnregisterWindow are called by the other stand-ins alone.
 */
#include <pthread.h>
#include <stdint.h>
#include <string.h>

#define MAX_WINDOWS 64

typedef void (*WindowProc)(unsigned int msg);

static struct {
	char name[64];
	WindowProc proc;
} windows[MAX_WINDOWS];
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

intptr_t RegisterWindow(const char *name, WindowProc proc)
{
	intptr_t hwnd = 0;
	pthread_mutex_lock(&lock);
	for (int i = 0; i < MAX_WINDOWS && hwnd == 0; i++) {
		if (windows[i].proc == NULL) {
			strncpy(windows[i].name, name ? name : "", sizeof windows[i].name - 1);
			windows[i].proc = proc;
			hwnd = i + 1;
		}
	}
	pthread_mutex_unlock(&lock);
	return hwnd;
}

void UnregisterWindow(intptr_t hwnd)
{
	pthread_mutex_lock(&lock);
	if (hwnd > 0 && hwnd <= MAX_WINDOWS)
		memset(&windows[hwnd - 1], 0, sizeof windows[hwnd - 1]);
	pthread_mutex_unlock(&lock);
}

intptr_t FindWindow(const char *className, const char *windowName)
{
	intptr_t hwnd = 0;
	pthread_mutex_lock(&lock);
	for (int i = 0; i < MAX_WINDOWS && hwnd == 0; i++) {
		if (windows[i].proc != NULL && windowName != NULL && strcmp(windows[i].name, windowName) == 0)
			hwnd = i + 1;
	}
	pthread_mutex_unlock(&lock);
	return hwnd;
}

intptr_t PostMessage(intptr_t hwnd, unsigned int msg, unsigned int wParam, unsigned int lParam)
{
	WindowProc proc = NULL;
	pthread_mutex_lock(&lock);
	if (hwnd > 0 && hwnd <= MAX_WINDOWS)
		proc = windows[hwnd - 1].proc;
	pthread_mutex_unlock(&lock);
	if (proc == NULL)
		return 0;
	proc(msg);
	return 1;
}
