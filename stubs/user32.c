/* Stand-in for Windows' user32.dll, which is not on this machine. Mono loads it as libuser32.so
 * beside the assembly. DestroyIcon frees an icon handle from stubs/shell32.c, which is a
 * libgdiplus bitmap. */
#include <stddef.h>

int GdipDisposeImage(void *image);

int DestroyIcon(void *icon)
{
    return icon != NULL && GdipDisposeImage(icon) == 0;
}
