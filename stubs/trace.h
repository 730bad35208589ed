/*
 * The trace of the driver stand-ins: trace() appends one line to the file named by the
 * environment variable TRACE_VARIABLE, which the including file defines, or else writes it to
 * standard error.
 */
#include <stdarg.h>
#include <stdio.h>
#include <stdlib.h>

static void trace(const char *format, ...)
{
	const char *path = getenv(TRACE_VARIABLE);
	FILE *log = path ? fopen(path, "a") : stderr;
	va_list args;
	if (log == NULL)
		return;
	va_start(args, format);
	vfprintf(log, format, args);
	va_end(args);
	fputc('\n', log);
	if (log != stderr)
		fclose(log);
}
