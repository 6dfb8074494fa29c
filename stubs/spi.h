/*
 * The Susie import-filter entry points as the stand-ins in stubs/ use them: handles and DWORDs
 * are pointer-sized, and the picture's header and rows are plain heap memory freed by the caller.
 */
#include <stdint.h>

typedef struct {
	uint32_t biSize;
	int32_t biWidth, biHeight;
	uint16_t biPlanes, biBitCount;
	uint32_t biCompression, biSizeImage;
	int32_t biXPelsPerMeter, biYPelsPerMeter;
	uint32_t biClrUsed, biClrImportant;
} BITMAPINFOHEADER;

/* infono 0: "00IN", 1: the plug-in's name, 2n+2: a pattern, 2n+3: its format's name.
 * Returns the length written, 0 past the last entry. */
typedef int (*GetPluginInfoProc)(int infono, char *buf, int buflen);
/* dw points at the first 2 KB of the file. */
typedef int (*IsSupportedProc)(char *filename, void *dw);
/* flag 0: buf is a file name and len the offset in it. Returns 0 with a BITMAPINFOHEADER and
 * bottom-up rows padded to 4 bytes. */
typedef int (*GetPictureProc)(char *buf, intptr_t len, unsigned int flag, void **pHBInfo, void **pHBm,
	void *lpPrgressCallback, intptr_t lData);
