/* Stand-in for shell32.dll's recycle bin (SHQueryRecycleBin, SHEmptyRecycleBin), which Mono
   lacks. Built by SS-Optimizer.csproj as libshell32.so beside the program; Mono loads it for
   "shell32.dll". The recycle bin is the freedesktop trash, $XDG_DATA_HOME/Trash (files/ and info/),
   else ~/.local/share/Trash; the root path argument is ignored. */
#define _XOPEN_SOURCE 500
#include <ftw.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <sys/stat.h>

typedef struct { uint32_t cbSize; int64_t i64Size; int64_t i64NumItems; } SHQUERYRBINFO;

static int64_t size, items;

static void trash(char *path, const char *sub)
{
    const char *data = getenv("XDG_DATA_HOME");
    if (data && *data)
        snprintf(path, 4096, "%s/Trash/%s", data, sub);
    else
        snprintf(path, 4096, "%s/.local/share/Trash/%s", getenv("HOME"), sub);
}

static int measure(const char *path, const struct stat *st, int type, struct FTW *ftw)
{
    if (ftw->level == 1)
        items++;
    if (type == FTW_F)
        size += st->st_size;
    return 0;
}

static int removeEntry(const char *path, const struct stat *st, int type, struct FTW *ftw)
{
    if (ftw->level > 0)
        remove(path);
    return 0;
}

int SHQueryRecycleBin(const void *rootPath, SHQUERYRBINFO *info)
{
    char path[4096];
    size = items = 0;
    trash(path, "files");
    nftw(path, measure, 16, FTW_PHYS);
    info->i64Size = size;
    info->i64NumItems = items;
    return 0;
}

int SHEmptyRecycleBin(void *hwnd, const void *rootPath, uint32_t flags)
{
    char path[4096];
    trash(path, "files");
    nftw(path, removeEntry, 16, FTW_DEPTH | FTW_PHYS);
    trash(path, "info");
    nftw(path, removeEntry, 16, FTW_DEPTH | FTW_PHYS);
    return 0;
}
