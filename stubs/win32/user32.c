/*
 * Stand-in for EnumDisplaySettings of Windows' user32.dll, which ResolutionSelect (020) calls by P/Invoke to list
 * the display modes. Built as libuser32.so, found beside the program.
 *
 * There is no Windows display driver here: the one mode reported is the size of the X screen the program runs on
 * ($DISPLAY, e.g. Xvfb), read through libX11 (opened at run time, so the build needs no X headers). Mode 0 and
 * ENUM_CURRENT_SETTINGS (-1) give that size; any other mode number, or no display, ends the list (returns 0).
 */
#include <dlfcn.h>
#include <string.h>

/* Same fields and order as ResolutionSelect.DEVMODE (ANSI strings, 32 characters each). */
typedef struct {
    char dmDeviceName[32];
    short dmSpecVersion, dmDriverVersion, dmSize, dmDriverExtra;
    int dmFields;
    int dmPositionX, dmPositionY, dmDisplayOrientation, dmDisplayFixedOutput;
    short dmColor, dmDuplex, dmYResolution, dmTTOption, dmCollate;
    char dmFormName[32];
    short dmLogPixels;
    int dmBitsPerPel, dmPelsWidth, dmPelsHeight, dmDisplayFlags, dmDisplayFrequency;
    int dmICMMethod, dmICMIntent, dmMediaType, dmDitherType, dmReserved1, dmReserved2;
    int dmPanningWidth, dmPanningHeight;
} DEVMODE;

int EnumDisplaySettings(const char *deviceName, int modeNum, DEVMODE *devMode)
{
    if (devMode == NULL || (modeNum != 0 && modeNum != -1))
        return 0;
    void *x11 = dlopen("libX11.so.6", RTLD_LAZY);
    if (x11 == NULL)
        return 0;
    void *(*openDisplay)(const char *) = (void *(*)(const char *))dlsym(x11, "XOpenDisplay");
    int (*defaultScreen)(void *) = (int (*)(void *))dlsym(x11, "XDefaultScreen");
    int (*displayWidth)(void *, int) = (int (*)(void *, int))dlsym(x11, "XDisplayWidth");
    int (*displayHeight)(void *, int) = (int (*)(void *, int))dlsym(x11, "XDisplayHeight");
    int (*defaultDepth)(void *, int) = (int (*)(void *, int))dlsym(x11, "XDefaultDepth");
    int (*closeDisplay)(void *) = (int (*)(void *))dlsym(x11, "XCloseDisplay");
    void *display = openDisplay ? openDisplay(NULL) : NULL;
    if (display == NULL) {
        dlclose(x11);
        return 0;
    }
    int screen = defaultScreen(display);
    devMode->dmSize = sizeof(DEVMODE);
    devMode->dmPelsWidth = displayWidth(display, screen);
    devMode->dmPelsHeight = displayHeight(display, screen);
    devMode->dmBitsPerPel = defaultDepth(display, screen);
    closeDisplay(display);
    dlclose(x11);
    return 1;
}
