/* Stand-in for kernel32's SetConsoleCtrlHandler (the Windows console) under Mono: closing the
 * server's terminal (SIGHUP) calls the handler with the close event (2) on a thread of its own,
 * then ends the process unless the handler returned true. */
#include <pthread.h>
#include <semaphore.h>
#include <signal.h>
#include <stdlib.h>

#define CTRL_CLOSE_EVENT 2

typedef int (*handler_routine)(int event_type);

static handler_routine handler;
static sem_t closed;

static void on_hangup(int signal_number)
{
    sem_post(&closed);
}

static void *close_watcher(void *unused)
{
    for (;;) {
        if (sem_wait(&closed) == 0 && (handler == NULL || !handler(CTRL_CLOSE_EVENT))) {
            exit(0);
        }
    }
    return NULL;
}

int SetConsoleCtrlHandler(handler_routine routine, int add)
{
    static int started;
    pthread_t thread;

    handler = add ? routine : NULL;
    if (!started) {
        started = 1;
        sem_init(&closed, 0, 0);
        pthread_create(&thread, NULL, close_watcher, NULL);
        signal(SIGHUP, on_hangup);
    }
    return 1;
}
