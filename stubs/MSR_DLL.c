/*
 * Stand-in for the handheld's magnetic card reader and its driver, MSR_DLL.dll, with only the
 * calls that MSRSample makes. While open, a thread reads card swipes from the file or FIFO named
 * by MSR_DLL_INPUT, one swipe a line, and posts each track found to the program's window through
 * coredll; a window titled MSR_MW closes the reader on WM_CLOSE. Each call received is one line
 * of the trace, the file named by MSR_DLL_LOG or else standard error.
 */
#include <fcntl.h>
#include <pthread.h>
#include <stdint.h>
#include <string.h>
#include <unistd.h>

#define TRACE_VARIABLE "MSR_DLL_LOG"
#include "trace.h"

#define CARDREADER_OK 2000
#define CARDREADER_ERROR_SERIAL_DATA 2013
#define CARDREADER_ERROR_ALREADY_USED 2015
#define WM_USER 0x400
#define WM_COMM_RXCHAR_COMPLETE (WM_USER + 78)
#define WM_CARD_TRACK_1_RECEIVE (WM_USER + 82)
#define WM_CARD_TRACK_2_RECEIVE (WM_USER + 79)
#define WM_CARD_TRACK_3_RECEIVE (WM_USER + 80)
#define WM_CARD_ERROR_READ (WM_USER + 81)
#define WM_CLOSE 0x0010
#define GET_ALL 4

intptr_t PostMessage(intptr_t hwnd, unsigned int msg, unsigned int wParam, unsigned int lParam);
intptr_t RegisterWindow(const char *name, void (*proc)(unsigned int msg));
void UnregisterWindow(intptr_t hwnd);
unsigned int MSRClose(void);

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static int opened;
static intptr_t window;
static intptr_t readerWindow;
static int beep = 1;
/* Counts the closes, so that the thread of an earlier open knows that it is over. */
static unsigned long generation;
/* The last swipe, and where each track (1 to 3) and GET_ALL (4) stands in it. */
static char swipe[1024];
static size_t start[GET_ALL + 1];
static size_t length[GET_ALL + 1];

/*
 * Finds a track that begins with one of the sentinels at or after 'from' and ends at the next
 * '?', and returns the place after that '?'; 0 where there is none.
 */
static size_t findTrack(int track, const char *sentinels, size_t from)
{
	char *begin = strpbrk(swipe + from, sentinels);
	char *end = begin ? strchr(begin, '?') : NULL;
	if (end == NULL)
		return 0;
	start[track] = begin + 1 - swipe;
	length[track] = end - begin - 1;
	return end + 1 - swipe;
}

static void received(unsigned long of, const char *line)
{
	pthread_mutex_lock(&lock);
	if (of == generation) {
		strncpy(swipe, line, sizeof swipe - 1);
		memset(length, 0, sizeof length);
		length[GET_ALL] = strlen(swipe);
		int track1 = findTrack(1, "%", 0) != 0;
		size_t afterTrack2 = findTrack(2, ";", 0);
		int track3 = findTrack(3, ";+", afterTrack2) != 0;
		if (track1)
			PostMessage(window, WM_CARD_TRACK_1_RECEIVE, 0, 0);
		if (afterTrack2)
			PostMessage(window, WM_CARD_TRACK_2_RECEIVE, 0, 0);
		if (track3)
			PostMessage(window, WM_CARD_TRACK_3_RECEIVE, 0, 0);
		if (track1 || afterTrack2 || track3) {
			if (beep)
				trace("beep");
			PostMessage(window, WM_COMM_RXCHAR_COMPLETE, 0, 0);
		} else {
			PostMessage(window, WM_CARD_ERROR_READ, 0, 0);
		}
	}
	pthread_mutex_unlock(&lock);
}

static int current(unsigned long of)
{
	pthread_mutex_lock(&lock);
	int same = of == generation;
	pthread_mutex_unlock(&lock);
	return same;
}

static void *readSwipes(void *arg)
{
	unsigned long of = (unsigned long)(uintptr_t)arg;
	const char *path = getenv("MSR_DLL_INPUT");
	int input = path ? open(path, O_RDONLY | O_NONBLOCK) : -1;
	char line[sizeof swipe];
	size_t n = 0;
	char c;
	if (input < 0)
		return NULL;
	while (current(of)) {
		if (read(input, &c, 1) != 1) {
			usleep(20000);
		} else if (c == '\n') {
			line[n] = 0;
			received(of, line);
			n = 0;
		} else if (n < sizeof line - 1) {
			line[n++] = c;
		}
	}
	close(input);
	return NULL;
}

static void readerWindowProc(unsigned int msg)
{
	if (msg == WM_CLOSE)
		MSRClose();
}

unsigned int MSROpen(intptr_t hAppWinHnd)
{
	pthread_t reader;
	pthread_mutex_lock(&lock);
	trace("MSROpen 0x%lx", (long)hAppWinHnd);
	if (opened) {
		pthread_mutex_unlock(&lock);
		return CARDREADER_ERROR_ALREADY_USED;
	}
	opened = 1;
	window = hAppWinHnd;
	readerWindow = RegisterWindow("MSR_MW", readerWindowProc);
	if (pthread_create(&reader, NULL, readSwipes, (void *)(uintptr_t)generation) == 0)
		pthread_detach(reader);
	pthread_mutex_unlock(&lock);
	return CARDREADER_OK;
}

unsigned int MSRClose(void)
{
	pthread_mutex_lock(&lock);
	trace("MSRClose");
	if (opened) {
		opened = 0;
		generation++;
		UnregisterWindow(readerWindow);
	}
	pthread_mutex_unlock(&lock);
	return CARDREADER_OK;
}

unsigned int MSRReadString(int cardType, uint16_t *a_tData, int bufferLength)
{
	size_t count = 0;
	pthread_mutex_lock(&lock);
	trace("MSRReadString %d %d", cardType, bufferLength);
	if (cardType < 1 || cardType > GET_ALL || bufferLength <= 0) {
		pthread_mutex_unlock(&lock);
		return CARDREADER_ERROR_SERIAL_DATA;
	}
	for (; count < length[cardType] && count < (size_t)bufferLength - 1; count++)
		a_tData[count] = (unsigned char)swipe[start[cardType] + count];
	a_tData[count] = 0;
	pthread_mutex_unlock(&lock);
	return CARDREADER_OK;
}

unsigned int MSRBeepOn(int bBeep)
{
	trace("MSRBeepOn %d", bBeep);
	beep = bBeep;
	return CARDREADER_OK;
}
