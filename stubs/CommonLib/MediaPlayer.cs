// Stand-in for the maker's sound player (shared library Obremex.CommonLib, not to be had): plain,
// no sound device. It records what it was asked to play and plays nothing.
namespace Obremex.CommonLib.MultiMedia
{
    public class MediaPlayer
    {
        public static readonly MediaPlayer Instance = new MediaPlayer();

        MediaPlayer()
        {
        }

        /// <summary>
        /// The file of the last OpenAndPlay call; null before the first.
        /// </summary>
        public string LastPlayed { get; private set; }

        /// <summary>
        /// Records the file; nothing is played, so loop has no effect.
        /// </summary>
        public void OpenAndPlay(string file, bool loop = false)
        {
            LastPlayed = file;
        }
    }
}
