/* Stands in for winmm.dll's waveOutGetVolume / waveOutSetVolume: the system volume (left
   channel in the low word, right in the high word) is kept in memory, starting full. */
#include <stdio.h>

#define MMSYSERR_NOERROR 0
#define MMSYSERR_INVALPARAM 11

static unsigned volume = 0xFFFFFFFFu;

unsigned waveOutGetVolume(void *hwo, unsigned *pdwVolume)
{
    (void)hwo;
    if (!pdwVolume)
        return MMSYSERR_INVALPARAM;
    *pdwVolume = volume;
    return MMSYSERR_NOERROR;
}

unsigned waveOutSetVolume(void *hwo, unsigned dwVolume)
{
    (void)hwo;
    if (dwVolume != volume)
        fprintf(stderr, "winmm stand-in: volume 0x%08X -> 0x%08X\n", volume, dwVolume);
    volume = dwVolume;
    return MMSYSERR_NOERROR;
}
