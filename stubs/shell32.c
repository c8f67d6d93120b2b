/* Stand-in for Windows' shell32.dll, which is not on this machine. Mono loads it as
 * libshell32.so beside the assembly. SHGetFileInfo gives every existing file the same blank 16x16
 * small icon: under Mono an icon handle is a libgdiplus bitmap, which Icon.FromHandle accepts.
 * Like the shell, it fails for a file that does not exist. */
#include <stddef.h>
#include <unistd.h>

#define PIXEL_FORMAT_32BPP_ARGB 0x0026200A

int GdipCreateBitmapFromScan0(int width, int height, int stride, int format, unsigned char *scan0, void **bitmap);

/* Only the first field of SHFILEINFO, the icon handle, is filled. */
typedef struct {
    void *hIcon;
} Shfileinfo;

size_t SHGetFileInfo(const char *path, unsigned int attributes, Shfileinfo *info, unsigned int size, unsigned int flags)
{
    void *bitmap = NULL;
    if (info == NULL || access(path, F_OK) != 0
        || GdipCreateBitmapFromScan0(16, 16, 0, PIXEL_FORMAT_32BPP_ARGB, NULL, &bitmap) != 0)
        return 0;
    info->hIcon = bitmap;
    return 1;
}
