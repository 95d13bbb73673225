/* Stand-in for the Windows shell's ShellExecute (shell32.dll), built into libshell32.so and found
 * through LD_LIBRARY_PATH. Joins the folder and the file, turns '\' into '/', runs the file when it
 * is executable, else prints that it opens it. Returns 42 (above 32 is success on Windows), or 2
 * (file not found) when the file is missing. */
#include <stdio.h>
#include <string.h>
#include <unistd.h>

int ShellExecute(void *hwnd, const char *operation, const char *file, const char *parameters,
                 const char *directory, int show)
{
    char path[4096];
    char *c;

    snprintf(path, sizeof path, "%s%s", directory ? directory : "", file);
    for (c = path; *c; c++)
        if (*c == '\\')
            *c = '/';
    while ((c = strstr(path, "//")) != NULL)
        memmove(c, c + 1, strlen(c));
    if (access(path, F_OK) != 0)
        return 2;
    if (access(path, X_OK) == 0) {
        if (fork() == 0) {
            execl(path, path, (char *)NULL);
            _exit(127);
        }
    } else {
        printf("ShellExecute: %s %s\n", operation, path);
        fflush(stdout);
    }
    return 42;
}
