/*
 * Stand-in for the Windows native alert library NativeAlertWin: no Windows message box exists here,
 * so the alert shows on the console and the user answers on standard input. Standard input is read
 * unbuffered, one byte at a time up to the newline, so that the lines after the answer stay for the
 * other readers of the same input.
 */
#include <stdio.h>
#include <string.h>
#include <unistd.h>

typedef void (*NativeAlertCallbackButtonClicked)(int buttonIndex);

/* Reads one line without its newline; returns 0 at the end of input. */
static int ReadLine(char *line, size_t size)
{
    size_t len = 0;
    char c;
    ssize_t n;
    while ((n = read(0, &c, 1)) == 1 && c != '\n')
    {
        if (c != '\r' && len < size - 1)
            line[len++] = c;
    }
    line[len] = '\0';
    return n == 1 || len > 0;
}

void NativeAlertShow(const char *title, const char *message, const char *positiveButtonText, const char *negativeButtonText, NativeAlertCallbackButtonClicked cb)
{
    char line[256];
    printf("%s\n%s\n1) %s   2) %s\n", title, message, positiveButtonText, negativeButtonText);
    fflush(stdout);
    while (ReadLine(line, sizeof line))
    {
        if (strcmp(line, "1") == 0 || strcmp(line, positiveButtonText) == 0)
        {
            cb(0);
            return;
        }
        if (strcmp(line, "2") == 0 || strcmp(line, negativeButtonText) == 0)
        {
            cb(1);
            return;
        }
    }
    /* Closing the message box answers Cancel. */
    cb(1);
}
