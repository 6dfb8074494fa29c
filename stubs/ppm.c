/*
 * Sample Susie import plug-in (ppm.spi), standing in for the .spi files users put beside the
 * program: binary PPM pictures (P6, up to 255 levels), which libgdiplus can't read.
 */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include "spi.h"

static const char *pluginInfo[] = { "00IN", "PPM plug-in", "*.ppm", "Portable Pixmap" };

int GetPluginInfo(int infono, char *buf, int buflen)
{
	if (infono < 0 || infono >= 4 || buflen <= 0)
		return 0;
	snprintf(buf, buflen, "%s", pluginInfo[infono]);
	return strlen(buf);
}

int IsSupported(char *filename, void *dw)
{
	unsigned char *head = dw;
	return head[0] == 'P' && head[1] == '6' && isspace(head[2]);
}

/* Reads one number of the header, skipping white space and # comments. */
static int ReadNumber(FILE *file)
{
	int c, n = 0;
	while ((c = fgetc(file)) == '#' || isspace(c))
		if (c == '#')
			while ((c = fgetc(file)) != '\n' && c != EOF)
				;
	if (!isdigit(c))
		return -1;
	for (; isdigit(c); c = fgetc(file))
		n = n * 10 + c - '0';
	return n;
}

int GetPicture(char *buf, intptr_t len, unsigned int flag, void **pHBInfo, void **pHBm,
	void *lpPrgressCallback, intptr_t lData)
{
	FILE *file;
	BITMAPINFOHEADER *info;
	unsigned char *bits, *pixel;
	int width, height, maxval, stride, x, y;
	if ((flag & 7) != 0)
		return -1;
	file = fopen(buf, "rb");
	if (file == NULL)
		return 6;
	fseek(file, len, SEEK_SET);
	if (fgetc(file) != 'P' || fgetc(file) != '6' || (width = ReadNumber(file)) <= 0
		|| (height = ReadNumber(file)) <= 0 || (maxval = ReadNumber(file)) <= 0 || maxval > 255) {
		fclose(file);
		return 2;
	}
	stride = (width * 3 + 3) & ~3;
	info = calloc(1, sizeof(BITMAPINFOHEADER));
	bits = calloc(height, stride);
	info->biSize = sizeof(BITMAPINFOHEADER);
	info->biWidth = width;
	info->biHeight = height;
	info->biPlanes = 1;
	info->biBitCount = 24;
	info->biSizeImage = stride * height;
	for (y = height - 1; y >= 0; y--) {
		for (x = 0; x < width; x++) {
			pixel = bits + y * stride + x * 3;
			pixel[2] = fgetc(file) * 255 / maxval;
			pixel[1] = fgetc(file) * 255 / maxval;
			pixel[0] = fgetc(file) * 255 / maxval;
		}
	}
	if (feof(file)) {
		fclose(file);
		free(info);
		free(bits);
		return 3;
	}
	fclose(file);
	*pHBInfo = info;
	*pHBm = bits;
	return 0;
}
