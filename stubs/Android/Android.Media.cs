// Stand-in for Mono.Android's Android.Media: MediaPlayer and AudioManager. There is no speaker here:
// a player plays nothing and is never playing; the ringer is normal.
using Android.Content;

namespace Android.Media
{
    public enum RingerMode
    {
        Silent = 0,
        Vibrate = 1,
        Normal = 2,
    }

    public sealed class AudioManager : Java.Lang.Object
    {
        internal AudioManager()
        {
        }

        public RingerMode RingerMode
        {
            get { return RingerMode.Normal; }
        }
    }

    public sealed class MediaPlayer : Java.Lang.Object
    {
        private MediaPlayer()
        {
        }

        public bool IsPlaying
        {
            get { return false; }
        }

        public static MediaPlayer Create(Context context, int resid)
        {
            return new MediaPlayer();
        }

        public void Start()
        {
        }

        public void Stop()
        {
        }

        public void Release()
        {
        }
    }
}
