using System;
using System.Runtime.InteropServices;

namespace JalsaVio.Utility
{
    /// <summary>
    /// Plays a sound of the Windows sound scheme by its alias. Where Windows' sound calls are
    /// missing it plays nothing.
    /// </summary>
    public static class Sound
    {
        private const uint SND_ASYNC = 0x0001;
        private const uint SND_NODEFAULT = 0x0002;
        private const uint SND_ALIAS = 0x00010000;

        [DllImport("winmm.dll", CharSet = CharSet.Auto)]
        private static extern bool PlaySound(string sound, IntPtr module, uint flags);

        public static void PlayAlias(string alias, bool async)
        {
            try
            {
                PlaySound(alias, IntPtr.Zero, SND_ALIAS | SND_NODEFAULT | (async ? SND_ASYNC : 0));
            }
            catch (Exception)
            {
            }
        }
    }
}
