/* Stand-in for the window-message functions of Windows' user32.dll that the code imports
 * (mapped to libuser32.so with a Mono dllmap). There is no window system to talk to, so the
 * messaging calls act as if the target window were missing; RegisterWindowMessage keeps a
 * table so that equal strings get equal ids and distinct strings distinct ids. */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <pthread.h>

#define FIRST_MESSAGE 0xC000
#define LAST_MESSAGE 0xFFFF

static char *messages[LAST_MESSAGE - FIRST_MESSAGE + 1];
static int message_count;
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static int foreground; /* the code passes window handles as 32-bit ints */

/* Message names compare without regard to case, as atom names do; 0 means failure. */
int RegisterWindowMessage(const char *name)
{
    int i, id = 0;
    if (name == NULL || *name == '\0')
        return 0;
    pthread_mutex_lock(&lock);
    for (i = 0; i < message_count && id == 0; i++)
        if (strcasecmp(messages[i], name) == 0)
            id = FIRST_MESSAGE + i;
    if (id == 0 && message_count <= LAST_MESSAGE - FIRST_MESSAGE) {
        messages[message_count] = strdup(name);
        if (messages[message_count] != NULL)
            id = FIRST_MESSAGE + message_count++;
    }
    pthread_mutex_unlock(&lock);
    return id;
}

int FindWindow(const char *class_name, const char *window_name)
{
    return 0;
}

int SendMessage(intptr_t hwnd, int msg, intptr_t wparam, intptr_t lparam)
{
    return 0;
}

int SendNotifyMessage(intptr_t hwnd, int msg, intptr_t wparam, intptr_t lparam)
{
    return 0;
}

int PostMessage(intptr_t hwnd, int msg, intptr_t wparam, intptr_t lparam)
{
    return 0;
}

int SetForegroundWindow(int hwnd)
{
    if (hwnd == 0)
        return 0;
    foreground = hwnd;
    return 1;
}

int GetForegroundWindow(void)
{
    return foreground;
}
