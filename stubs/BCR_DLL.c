/*
 * Stand-in for the handheld's 1D barcode engine and its driver, BCR_DLL.dll, with only the calls
 * that BCR1DSample makes. The barcodes put in front of the scanner are the lines of the file named
 * by BCR_DLL_INPUT, in order; each call received is one line of the trace, the file named by
 * BCR_DLL_LOG or else standard error. A read is posted to the program's window through coredll.
 */
#include <stdint.h>
#include <string.h>

#define TRACE_VARIABLE "BCR_DLL_LOG"
#include "trace.h"

#define BARCODE_OK 2000
#define BARCODE_ERROR_POWEROFF 2002
#define BARCODE_ERROR_SERIAL_DATA 2013
#define BARCODE_ERROR_ALREADY_USED 2015
#define WM_BARCODE_COMPLETE (0x400 + 5002)
#define BAR_SET_PRESUFFIX 0xEB
#define SET_PREFIX 'i'
#define SET_SUFFIX1 'h'
#define SET_SUFFIX2 'j'

intptr_t PostMessage(intptr_t hwnd, unsigned int msg, unsigned int wParam, unsigned int lParam);

static int opened;
static intptr_t window;
static int beep = 1;
static uint16_t parameters[256];
static FILE *input;
static uint16_t data[1024];
static size_t dataLength;

static void append(uint16_t c)
{
	if (dataLength < sizeof data / sizeof data[0])
		data[dataLength++] = c;
}

unsigned int CodeOpen(intptr_t hAppWinHnd)
{
	trace("CodeOpen 0x%lx", (long)hAppWinHnd);
	if (opened)
		return BARCODE_ERROR_ALREADY_USED;
	opened = 1;
	window = hAppWinHnd;
	return BARCODE_OK;
}

unsigned int CodeClose(void)
{
	trace("CodeClose");
	opened = 0;
	if (input != NULL)
		fclose(input);
	input = NULL;
	return BARCODE_OK;
}

unsigned int CodeSetParameters(uint16_t paramNumber, uint16_t paramValue, int bTemporary)
{
	trace("CodeSetParameters 0x%02X 0x%02X %d", paramNumber, paramValue, bTemporary);
	if (!opened)
		return BARCODE_ERROR_POWEROFF;
	if (paramNumber >= sizeof parameters / sizeof parameters[0])
		return BARCODE_ERROR_SERIAL_DATA;
	parameters[paramNumber] = paramValue;
	return BARCODE_OK;
}

unsigned int CodeSetBeep(int bBeep)
{
	trace("CodeSetBeep %d", bBeep);
	beep = bBeep;
	return BARCODE_OK;
}

unsigned int CodeTriggerStart(void)
{
	char line[1024];
	const char *path = getenv("BCR_DLL_INPUT");
	trace("CodeTriggerStart");
	if (!opened)
		return BARCODE_ERROR_POWEROFF;
	if (input == NULL && path != NULL)
		input = fopen(path, "r");
	if (input == NULL || fgets(line, sizeof line, input) == NULL)
		return BARCODE_OK;
	line[strcspn(line, "\r\n")] = 0;

	dataLength = 0;
	if (parameters[BAR_SET_PRESUFFIX] & 4)
		append(parameters[SET_PREFIX]);
	for (const char *c = line; *c; c++)
		append((unsigned char)*c);
	if (parameters[BAR_SET_PRESUFFIX] & 1)
		append(parameters[SET_SUFFIX1]);
	if (parameters[BAR_SET_PRESUFFIX] & 2)
		append(parameters[SET_SUFFIX2]);
	if (beep)
		trace("beep");
	PostMessage(window, WM_BARCODE_COMPLETE, 0, 0);
	return BARCODE_OK;
}

unsigned int CodeTriggerStop(void)
{
	trace("CodeTriggerStop");
	return BARCODE_OK;
}

unsigned int CodeReadString(uint16_t *a_pData, int length)
{
	size_t count = 0;
	trace("CodeReadString %d", length);
	if (length <= 0)
		return BARCODE_ERROR_SERIAL_DATA;
	for (; count < dataLength && count < (size_t)length - 1; count++)
		a_pData[count] = data[count];
	a_pData[count] = 0;
	return BARCODE_OK;
}
