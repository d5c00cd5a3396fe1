using UnityEngine;

namespace Obdatec.Extend
{
    /// <summary>
    /// Mutes the game while an ad plays and turns its sound back on after.
    /// </summary>
    public static class Sound
    {
        public static void SoundMute()
        {
            AudioListener.volume = 0f;
        }

        public static void SoundOpen()
        {
            AudioListener.volume = 1f;
        }
    }
}
