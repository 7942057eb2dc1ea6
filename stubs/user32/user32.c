/*
 * Stand-in for the two user32 functions the demo forms call (DrawTextA, DrawIconEx), which Mono
 * on Linux does not have. Built as libuser32.so beside CSDemo.exe, where Mono finds it.
 * Under Mono an HDC from Graphics.GetHdc() is the GpGraphics* itself and Icon.Handle the icon's
 * GpBitmap*, so both are drawn with libgdiplus's flat API. Strings arrive as UTF-8.
 */
#include <stdlib.h>

typedef struct { int left, top, right, bottom; } RECT;
typedef struct { float x, y, width, height; } RectF;

int GdipCreateFontFamilyFromName(const unsigned short *name, void *collection, void **family);
int GdipGetGenericFontFamilySansSerif(void **family);
int GdipCreateFont(void *family, float size, int style, int unit, void **font);
int GdipCreateStringFormat(int flags, int language, void **format);
int GdipSetStringFormatAlign(void *format, int align);
int GdipSetStringFormatLineAlign(void *format, int align);
int GdipCreateSolidFill(unsigned int argb, void **brush);
int GdipDrawString(void *graphics, const unsigned short *text, int length, void *font, const RectF *rect, void *format, void *brush);
int GdipMeasureString(void *graphics, const unsigned short *text, int length, void *font, const RectF *rect, void *format, RectF *bounds, int *chars, int *lines);
int GdipDrawImageRectI(void *graphics, void *image, int x, int y, int width, int height);
int GdipGetDC(void *graphics, void **hdc);
int GdipReleaseDC(void *graphics, void *hdc);
int GdipDeleteFont(void *font);
int GdipDeleteFontFamily(void *family);
int GdipDeleteBrush(void *brush);
int GdipDeleteStringFormat(void *format);

#define DT_CENTER 0x1
#define DT_VCENTER 0x4
#define DT_SINGLELINE 0x20
#define DT_CALCRECT 0x400

/* UTF-8 to UTF-16 (the Basic Multilingual Plane is enough for the forms' texts). */
static unsigned short *widen(const char *s, int count, int *length)
{
	int n = 0, i = 0, max = count < 0 ? 1 << 30 : count;
	unsigned short *out = malloc(sizeof(unsigned short) * (max < 4096 ? max + 1 : 4097));
	while (s[i] && i < max && n < 4096) {
		unsigned char c = (unsigned char)s[i];
		int extra = c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
		unsigned int code = extra == 2 ? c & 0x0F : extra == 1 ? c & 0x1F : c;
		i++;
		while (extra-- > 0 && s[i]) code = (code << 6) | ((unsigned char)s[i++] & 0x3F);
		out[n++] = (unsigned short)code;
	}
	out[n] = 0;
	*length = n;
	return out;
}

int DrawTextA(void *hdc, const char *text, int count, RECT *rect, int format)
{
	static const unsigned short family_name[] = { 'W','e','n','Q','u','a','n','Y','i',' ','Z','e','n',' ','H','e','i',0 };
	void *family = NULL, *font = NULL, *fmt = NULL, *brush = NULL;
	int length, height = 0;
	unsigned short *wide = widen(text, count, &length);
	RectF layout = { rect->left, rect->top, rect->right - rect->left, rect->bottom - rect->top }, bounds;

	if (GdipCreateFontFamilyFromName(family_name, NULL, &family) != 0)
		GdipGetGenericFontFamilySansSerif(&family);
	GdipCreateFont(family, 8.25f, 0, 3 /* points */, &font);
	GdipCreateStringFormat((format & DT_SINGLELINE) ? 0x1000 /* no wrap */ : 0, 0, &fmt);
	if (format & DT_CENTER) GdipSetStringFormatAlign(fmt, 1);
	if ((format & DT_VCENTER) && (format & DT_SINGLELINE)) GdipSetStringFormatLineAlign(fmt, 1);
	if (format & DT_CALCRECT) {
		RectF open = { 0, 0, 100000, 100000 };
		GdipMeasureString(hdc, wide, length, font, &open, fmt, &bounds, NULL, NULL);
		rect->right = rect->left + (int)(bounds.width + 0.5f);
		rect->bottom = rect->top + (int)(bounds.height + 0.5f);
		height = (int)(bounds.height + 0.5f);
	} else {
		GdipCreateSolidFill(0xFF000000, &brush);
		GdipDrawString(hdc, wide, length, font, &layout, fmt, brush);
		GdipDeleteBrush(brush);
		height = (int)layout.height;
	}
	GdipDeleteStringFormat(fmt);
	GdipDeleteFont(font);
	GdipDeleteFontFamily(family);
	free(wide);
	return height;
}

int DrawIconEx(void *hdc, int x, int y, void *icon, int width, int height, int step, int brush, int flags)
{
	void *again = NULL;
	int status;
	/* libgdiplus refuses image drawing while the device context is out: give it back meanwhile. */
	GdipReleaseDC(hdc, hdc);
	status = GdipDrawImageRectI(hdc, icon, x, y, width, height);
	GdipGetDC(hdc, &again);
	return status == 0;
}
