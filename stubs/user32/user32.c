/* ******************************* user32 STAND-IN *******************************
 * A plain stand-in for Windows' user32.dll, which is not here: it gives the
 * configurator (Form1.ManageResolutions) the display adapter's modes.
 * Built with gcc into libuser32.so, beside Config.exe, where Mono finds it.
 *
 * Xvfb offers one mode only, so the modes come from a setting, the environment
 * variable DISPLAY_MODES, read at each call, in its order:
 *     DISPLAY_MODES="1280x1024 1024x768 640x512"
 * Unset or empty: no modes.
 * As on Windows, the call fails unless devMode->dmSize is set to the size of DEVMODE.
 * ****************************************************************************** */
#include <stdio.h>
#include <stdlib.h>

/* DEVMODE as Mono marshals Form1.DEVMODE: sequential, Ansi, enum as int */
typedef struct {
	char dmDeviceName[32];
	short dmSpecVersion;
	short dmDriverVersion;
	short dmSize;
	short dmDriverExtra;
	int dmFields;
	int dmPositionX;
	int dmPositionY;
	int dmDisplayOrientation;
	int dmDisplayFixedOutput;
	short dmColor;
	short dmDuplex;
	short dmYResolution;
	short dmTTOption;
	short dmCollate;
	char dmFormName[32];
	short dmLogPixels;
	int dmBitsPerPel;
	int dmPelsWidth;
	int dmPelsHeight;
	int dmDisplayFlags;
	int dmDisplayFrequency;
	int dmICMMethod;
	int dmICMIntent;
	int dmMediaType;
	int dmDitherType;
	int dmReserved1;
	int dmReserved2;
	int dmPanningWidth;
	int dmPanningHeight;
} DEVMODE;

/// <summary>
/// Fills devMode with the size of mode modeNum of DISPLAY_MODES.
/// Returns non-zero, or 0 past the last mode or when dmSize is not sizeof(DEVMODE).
/// </summary>
int EnumDisplaySettings(const char *deviceName, int modeNum, DEVMODE *devMode)
{
	const char *modes = getenv("DISPLAY_MODES");
	int width, height, length, index = 0;

	if (modes == NULL || devMode->dmSize != sizeof(DEVMODE))
		return 0;

	while (sscanf(modes, " %dx%d%n", &width, &height, &length) == 2) {
		if (index++ == modeNum) {
			devMode->dmPelsWidth = width;
			devMode->dmPelsHeight = height;
			return 1;
		}
		modes += length;
	}
	return 0;
}
