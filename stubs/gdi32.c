/*
 * Stand-in for gdi32.dll under Mono: the members Win32PictureBox.Win32Support calls.
 * Mono's System.Drawing is libgdiplus, so a bitmap handle from Bitmap.GetHbitmap() is a
 * GpBitmap* and Graphics.GetHdc() hands out the GpGraphics* itself, marked busy until
 * ReleaseHdc. A memory DC only keeps the bitmap selected into it; StretchBlt draws that
 * bitmap onto the graphics through GDI+, by way of a 32-bit ARGB buffer the size of the
 * destination: libgdiplus on X11 draws nothing when a 24-bit picture covers a whole window.
 * HALFTONE scales into the buffer through GDI+; COLORONCOLOR fills it itself by nearest
 * neighbour, since libgdiplus smooths whatever interpolation mode it is given.
 */
#include <stdlib.h>

#define COLORONCOLOR 3
#define HALFTONE 4
#define UnitPixel 2
#define InterpolationModeHighQualityBilinear 6
#define InterpolationModeNearestNeighbor 5
#define PixelFormat32bppARGB 0x0026200A
#define ImageLockModeRead 1
#define ImageLockModeWrite 2

typedef struct { void *bitmap; } MemoryDC;
typedef struct {
	int bmType, bmWidth, bmHeight, bmWidthBytes;
	unsigned short bmPlanes, bmBitsPixel;
	void *bmBits;
} BITMAP;
typedef struct { int X, Y, Width, Height; } Rect;
typedef struct {
	unsigned int Width, Height;
	int Stride, PixelFormat;
	unsigned char *Scan0;
	void *Reserved;
	char libgdiplus[256];	/* libgdiplus keeps fields of its own after Reserved */
} BitmapData;

int GdipGetDC(void *graphics, void **hdc);
int GdipReleaseDC(void *graphics, void *hdc);
int GdipGetInterpolationMode(void *graphics, int *mode);
int GdipSetInterpolationMode(void *graphics, int mode);
int GdipDrawImageRectRectI(void *graphics, void *image, int dstx, int dsty, int dstwidth, int dstheight,
	int srcx, int srcy, int srcwidth, int srcheight, int srcUnit, void *attributes, void *callback, void *data);
int GdipCreateBitmapFromScan0(int width, int height, int stride, int format, void *scan0, void **bitmap);
int GdipGetImageGraphicsContext(void *image, void **graphics);
int GdipDeleteGraphics(void *graphics);
int GdipGetImageWidth(void *image, unsigned int *width);
int GdipGetImageHeight(void *image, unsigned int *height);
int GdipDisposeImage(void *image);
int GdipBitmapLockBits(void *bitmap, const Rect *rect, unsigned int flags, int format, BitmapData *data);
int GdipBitmapUnlockBits(void *bitmap, BitmapData *data);

void *CreateCompatibleDC(void *hdc)
{
	return calloc(1, sizeof(MemoryDC));
}

void *SelectObject(void *hdc, void *obj)
{
	MemoryDC *dc = hdc;
	void *old = dc->bitmap;
	dc->bitmap = obj;
	return old;
}

int DeleteDC(void *hdc)
{
	free(hdc);
	return 1;
}

int DeleteObject(void *obj)
{
	return GdipDisposeImage(obj) == 0;
}

/* libgdiplus refuses every call on a graphics while its HDC is out, so the HDC is handed back
 * for the call and taken again after it. */
int SetStretchBltMode(void *hdc, int mode)
{
	void *again;
	int previous = InterpolationModeNearestNeighbor;
	GdipReleaseDC(hdc, hdc);
	GdipGetInterpolationMode(hdc, &previous);
	GdipSetInterpolationMode(hdc, mode == HALFTONE ? InterpolationModeHighQualityBilinear : InterpolationModeNearestNeighbor);
	GdipGetDC(hdc, &again);
	return previous == InterpolationModeNearestNeighbor ? COLORONCOLOR : HALFTONE;
}

/* COLORONCOLOR: each pixel of the buffer takes the pixel of the source rectangle under it; a
 * pixel outside the bitmap (a centred picture's rectangle starts before it) stays transparent. */
static int CopyNearest(void *buffer, int width, int height, void *bitmap,
	int xSrc, int ySrc, int widthSrc, int heightSrc)
{
	unsigned int bitmapWidth = 0, bitmapHeight = 0;
	BitmapData src, dst;
	Rect srcRect = { 0, 0, 0, 0 }, dstRect = { 0, 0, width, height };
	int x, y, sx, sy, status;
	GdipGetImageWidth(bitmap, &bitmapWidth);
	GdipGetImageHeight(bitmap, &bitmapHeight);
	srcRect.Width = bitmapWidth;
	srcRect.Height = bitmapHeight;
	if ((status = GdipBitmapLockBits(bitmap, &srcRect, ImageLockModeRead, PixelFormat32bppARGB, &src)) != 0)
		return status;
	if ((status = GdipBitmapLockBits(buffer, &dstRect, ImageLockModeWrite, PixelFormat32bppARGB, &dst)) == 0) {
		for (y = 0; y < height; y++)
			for (x = 0; x < width; x++) {
				sx = xSrc + (int)((long long)x * widthSrc / width);
				sy = ySrc + (int)((long long)y * heightSrc / height);
				((unsigned int *)(dst.Scan0 + y * dst.Stride))[x] =
					sx < 0 || sy < 0 || sx >= (int)bitmapWidth || sy >= (int)bitmapHeight ? 0 :
					((unsigned int *)(src.Scan0 + sy * src.Stride))[sx];
			}
		status = GdipBitmapUnlockBits(buffer, &dst);
	}
	GdipBitmapUnlockBits(bitmap, &src);
	return status;
}

int StretchBlt(void *hdc, int x, int y, int width, int height, void *hdcSrc,
	int xSrc, int ySrc, int widthSrc, int heightSrc, int rop)
{
	void *again, *buffer = NULL, *bufferGraphics = NULL;
	int mode = InterpolationModeNearestNeighbor, status;
	if (GdipCreateBitmapFromScan0(width, height, 0, PixelFormat32bppARGB, NULL, &buffer) != 0)
		return 0;
	GdipReleaseDC(hdc, hdc);
	GdipGetInterpolationMode(hdc, &mode);
	if (mode == InterpolationModeNearestNeighbor)
		status = CopyNearest(buffer, width, height, ((MemoryDC *)hdcSrc)->bitmap, xSrc, ySrc, widthSrc, heightSrc);
	else {
		GdipGetImageGraphicsContext(buffer, &bufferGraphics);
		GdipSetInterpolationMode(bufferGraphics, mode);
		status = GdipDrawImageRectRectI(bufferGraphics, ((MemoryDC *)hdcSrc)->bitmap, 0, 0, width, height,
			xSrc, ySrc, widthSrc, heightSrc, UnitPixel, NULL, NULL, NULL);
		GdipDeleteGraphics(bufferGraphics);
	}
	if (status == 0)
		status = GdipDrawImageRectRectI(hdc, buffer, x, y, width, height, 0, 0, width, height, UnitPixel, NULL, NULL, NULL);
	GdipDisposeImage(buffer);
	GdipGetDC(hdc, &again);
	return status == 0;
}

int GetObject(void *obj, int size, BITMAP *bm)
{
	unsigned int width = 0, height = 0;
	if (GdipGetImageWidth(obj, &width) != 0 || GdipGetImageHeight(obj, &height) != 0)
		return 0;
	bm->bmType = 0;
	bm->bmWidth = width;
	bm->bmHeight = height;
	bm->bmWidthBytes = width * 4;
	bm->bmPlanes = 1;
	bm->bmBitsPixel = 32;
	bm->bmBits = NULL;
	return sizeof(BITMAP);
}
