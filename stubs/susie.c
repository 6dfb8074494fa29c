/*
 * Stand-in for Susie_PlugIn_DLL.DLL, the Susie plug-in host the viewer calls: it loads import
 * plug-ins (shared objects named *.spi), answers their information and returns the picture of the
 * first one that takes a file, as a libgdiplus GpBitmap* the way Mono's Bitmap.GetHbitmap() does.
 */
#include <dlfcn.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include "spi.h"

#define MAX_PLUGINS 256
#define PixelFormat32bppRGB 0x00022009

int GdipCreateBitmapFromScan0(int width, int height, int stride, int format, void *scan0, void **bitmap);
int GdipCloneBitmapAreaI(int x, int y, int width, int height, int format, void *src, void **bitmap);
int GdipDisposeImage(void *image);

static struct {
	void *library;
	GetPluginInfoProc getPluginInfo;
	IsSupportedProc isSupported;
	GetPictureProc getPicture;
} plugins[MAX_PLUGINS];
static int pluginCount;

int Spi_Init(void)
{
	while (pluginCount > 0)
		dlclose(plugins[--pluginCount].library);
	return 1;
}

int Spi_LoadPlugin(char *path)
{
	char version[8] = "";
	void *library = pluginCount < MAX_PLUGINS ? dlopen(path, RTLD_NOW | RTLD_LOCAL) : NULL;
	if (library == NULL)
		return 0;
	plugins[pluginCount].library = library;
	plugins[pluginCount].getPluginInfo = (GetPluginInfoProc)dlsym(library, "GetPluginInfo");
	plugins[pluginCount].isSupported = (IsSupportedProc)dlsym(library, "IsSupported");
	plugins[pluginCount].getPicture = (GetPictureProc)dlsym(library, "GetPicture");
	if (plugins[pluginCount].getPluginInfo == NULL || plugins[pluginCount].isSupported == NULL
		|| plugins[pluginCount].getPicture == NULL || plugins[pluginCount].getPluginInfo(0, version, sizeof(version)) == 0
		|| strncmp(version + 2, "IN", 2) != 0) {
		dlclose(library);
		return 0;
	}
	return ++pluginCount;
}

int Spi_GetAllPlugInHandle(int *handles)
{
	int i;
	for (i = 0; i < pluginCount; i++)
		handles[i] = i + 1;
	return pluginCount;
}

int Spi_GetPluginInfo(int handle, int n, char *buf, int bufSize)
{
	if (handle < 1 || handle > pluginCount)
		return 0;
	return plugins[handle - 1].getPluginInfo(n, buf, bufSize);
}

/* Turns the DIB a plug-in returned (24 or 32 bits, rows bottom-up) into a 32-bit GpBitmap that
 * owns its pixels. */
static void *BitmapFromDib(BITMAPINFOHEADER *info, unsigned char *bits)
{
	int width = info->biWidth, height = info->biHeight, bytes = info->biBitCount / 8;
	int stride = (width * bytes + 3) & ~3;
	unsigned char *pixels = malloc(width * height * 4), *to = pixels, *from;
	void *rows = NULL, *bitmap = NULL;
	int x, y;
	for (y = height - 1; y >= 0; y--) {
		for (x = 0, from = bits + y * stride; x < width; x++, from += bytes, to += 4) {
			memcpy(to, from, 3);
			to[3] = 255;
		}
	}
	if (GdipCreateBitmapFromScan0(width, height, width * 4, PixelFormat32bppRGB, pixels, &rows) == 0) {
		GdipCloneBitmapAreaI(0, 0, width, height, PixelFormat32bppRGB, rows, &bitmap);
		GdipDisposeImage(rows);
	}
	free(pixels);
	return bitmap;
}

void *Spi_GetPictureAuto(char *filename, int *handle)
{
	unsigned char head[2048] = {0};
	void *info, *bits, *bitmap = NULL;
	int i;
	FILE *file = fopen(filename, "rb");
	*handle = 0;
	if (file == NULL)
		return NULL;
	fread(head, 1, sizeof(head), file);
	fclose(file);
	for (i = 0; i < pluginCount; i++) {
		if (!plugins[i].isSupported(filename, head))
			continue;
		if (plugins[i].getPicture(filename, 0, 0, &info, &bits, NULL, 0) == 0) {
			bitmap = BitmapFromDib(info, bits);
			free(info);
			free(bits);
			*handle = i + 1;
		}
		break;
	}
	return bitmap;
}
