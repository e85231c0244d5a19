/*
 * Hands a URL to the browser stand-in, loaded with LD_PRELOAD. Mono starts a URL (as the Scripts
 * window's Help link does) by looking for it as a program, and this Mono never falls back to
 * xdg-open itself: access() and stat() report such a name an executable file and execve() runs
 * xdg-open with the URL.
 * Every other call is unchanged.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <string.h>
#include <sys/stat.h>
#include <unistd.h>

/* The URL within a name such as /cwd/http://host/path, or NULL. */
static const char *url_in(const char *path)
{
	const char *scheme = path ? strstr(path, "://") : NULL;
	if (!scheme)
		return NULL;
	while (scheme > path && scheme[-1] != '/')
		scheme--;
	return scheme;
}

int access(const char *path, int mode)
{
	static int (*real_access)(const char *, int);
	if (!real_access)
		real_access = (int (*)(const char *, int))dlsym(RTLD_NEXT, "access");
	return url_in(path) ? 0 : real_access(path, mode);
}

int stat(const char *path, struct stat *buffer)
{
	static int (*real_stat)(const char *, struct stat *);
	if (!real_stat)
		real_stat = (int (*)(const char *, struct stat *))dlsym(RTLD_NEXT, "stat");
	if (!url_in(path))
		return real_stat(path, buffer);
	memset(buffer, 0, sizeof *buffer);
	buffer->st_mode = S_IFREG | 0755;
	return 0;
}

int execve(const char *path, char *const argv[], char *const envp[])
{
	static int (*real_execve)(const char *, char *const[], char *const[]);
	if (!real_execve)
		real_execve = (int (*)(const char *, char *const[], char *const[]))dlsym(RTLD_NEXT, "execve");
	if (url_in(path)) {
		char *const sh[] = { "sh", "-c", "exec xdg-open \"$0\"", (char *)url_in(path), NULL };
		return real_execve("/bin/sh", sh, envp);
	}
	return real_execve(path, argv, envp);
}
