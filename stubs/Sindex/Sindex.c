/*
 * Stand-in for the native site-index library SYDAFEN.BaseStation.Sindex.dll, entry point
 * YearsToBh (cdecl), which Calculations.YearsToBh calls on the tree-detail age-correction path.
 * It is NO site-index model: it assumes the tree grew in height at one even rate, so the
 * years it took to reach breast height (1.3 m) are 1.3 m over the yearly growth above it,
 * (height - 1.3) / age, rounded, at least 1.
 * Error codes as the callers read them: -4 species not in its own small list, -7 a location
 * other than the lookup codes for SiCalcLocationCode ("I" interior, "C" coast), -1 a height
 * not above breast height or an age under 1.
 */
#include <math.h>
#include <stddef.h>
#include <string.h>
#include <strings.h>

#define BREAST_HEIGHT 1.3

static const char *species[] = { "AT", "BL", "CW", "FD", "HW", "PL", "SX" };

int YearsToBh(const char *spp, double height, int age, const char *location)
{
    size_t i, n = sizeof species / sizeof species[0];

    for (i = 0; spp != NULL && i < n && strcasecmp(spp, species[i]) != 0; i++)
        ;
    if (spp == NULL || i == n)
        return -4;
    if (location == NULL || (strcmp(location, "I") != 0 && strcmp(location, "C") != 0))
        return -7;
    if (height <= BREAST_HEIGHT || age < 1)
        return -1;
    i = (size_t)lround(BREAST_HEIGHT * age / (height - BREAST_HEIGHT));
    return i < 1 ? 1 : (int)i;
}
