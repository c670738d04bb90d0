using System;
using System.Runtime.InteropServices;

namespace Misterio
{
    /// <summary>
    /// Whole-system mute through the wave-out volume, for XP, which has no per-program sessions.
    /// </summary>
    internal static class VolumeMixerXP
    {
        [DllImport("winmm.dll")]
        private static extern int waveOutGetVolume(IntPtr hwo, out uint dwVolume);

        [DllImport("winmm.dll")]
        private static extern int waveOutSetVolume(IntPtr hwo, uint dwVolume);

        // The level before muting; null while not muted, so a second mute keeps the first level.
        private static uint? savedVolume;

        internal static void SetMute(bool mute)
        {
            if (mute)
            {
                if (savedVolume == null)
                {
                    uint volume;
                    if (waveOutGetVolume(IntPtr.Zero, out volume) != 0)
                    {
                        return;
                    }
                    savedVolume = volume;
                }
                waveOutSetVolume(IntPtr.Zero, 0);
            }
            else if (savedVolume != null)
            {
                waveOutSetVolume(IntPtr.Zero, (uint)savedVolume);
                savedVolume = null;
            }
        }
    }
}
