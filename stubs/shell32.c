/* Stand-in for Shell32.dll's ExtractIconEx under Mono: every requested slot of both
 * arrays gets a blank 32x32 GDI+ bitmap, which Mono's Icon.FromHandle takes. */
#include <stddef.h>

typedef void GpBitmap;
extern int GdipCreateBitmapFromScan0(int width, int height, int stride, int format, unsigned char *scan0, GpBitmap **bitmap);

#define PIXEL_FORMAT_32BPP_ARGB 0x0026200A

int ExtractIconEx(const char *file, int index, void **large, void **small, int count)
{
    int i;
    (void)file;
    (void)index;
    for (i = 0; i < count; i++) {
        if (large != NULL)
            GdipCreateBitmapFromScan0(32, 32, 0, PIXEL_FORMAT_32BPP_ARGB, NULL, &large[i]);
        if (small != NULL)
            GdipCreateBitmapFromScan0(32, 32, 0, PIXEL_FORMAT_32BPP_ARGB, NULL, &small[i]);
    }
    return count;
}
