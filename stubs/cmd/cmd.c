/*
 * Stand-in for Windows' cmd.exe, loaded with LD_PRELOAD. When Mono is asked to start a *.cmd file
 * (as WinRoboCopy does with its pre- and post-copy scripts), access() reports the file executable
 * and execve() runs it with /bin/sh, its carriage returns dropped. Every other call is unchanged.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <string.h>
#include <strings.h>
#include <unistd.h>

static int is_cmd(const char *path)
{
	size_t length = path ? strlen(path) : 0;
	return length > 4 && strcasecmp(path + length - 4, ".cmd") == 0;
}

int access(const char *path, int mode)
{
	static int (*real_access)(const char *, int);
	if (!real_access)
		real_access = (int (*)(const char *, int))dlsym(RTLD_NEXT, "access");
	if (is_cmd(path) && real_access(path, F_OK) == 0)
		return 0;
	return real_access(path, mode);
}

int execve(const char *path, char *const argv[], char *const envp[])
{
	static int (*real_execve)(const char *, char *const[], char *const[]);
	if (!real_execve)
		real_execve = (int (*)(const char *, char *const[], char *const[]))dlsym(RTLD_NEXT, "execve");
	if (is_cmd(path)) {
		char *const sh[] = { "sh", "-c", "tr -d '\\r' < \"$0\" | /bin/sh", (char *)path, NULL };
		return real_execve("/bin/sh", sh, envp);
	}
	return real_execve(path, argv, envp);
}
