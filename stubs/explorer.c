/* Stand-in for the Windows shell process "explorer": Misterio finds it with
 * Process.GetProcessesByName("explorer") and spares it when killing windows' programs.
 * It only waits, and exits on SIGTERM or SIGINT (set here, since a shell starting it in the
 * background may have left SIGINT ignored). */
#include <signal.h>
#include <unistd.h>

static void quit(int sig)
{
    (void)sig;
    _exit(0);
}

int main(void)
{
    signal(SIGTERM, quit);
    signal(SIGINT, quit);
    for (;;) pause();
}
