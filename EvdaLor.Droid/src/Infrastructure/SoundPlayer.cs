/*
 * Plays the Bell sound resource as button feedback, using one MediaPlayer and one AudioManager
 * shared by every instance and created once in the static constructor. Playback is skipped unless
 * the ringer is in normal mode. If the sound is already playing it is stopped before Start is
 * called, and any exception is logged instead of thrown.
 */
using Android.App;
using Android.Content;
using Android.Media;
using EvdaLor.Utils;

namespace EvdaLor.Droid.Infrastructure
{
    class SoundPlayer : ISoundPlayer
    {
        static readonly MediaPlayer Player;
        static readonly AudioManager AudioManager;
        static SoundPlayer()
        {
            Player = MediaPlayer.Create(Application.Context, Resource.Raw.Bell);
            AudioManager = (AudioManager)Application.Context.GetSystemService(Context.AudioService);
        }

        public void SmoothButton()
        {
            PlaySmoothButton();
        }
        public static void PlaySmoothButton()
        {
            try
            {
                if (AudioManager.RingerMode != RingerMode.Normal)
                    return;
                if (Player.IsPlaying)
                {
                    Player.Stop();
                }
                Player.Start();
            }
            catch (System.Exception e)
            {
                Utils.Logger.Error(e, nameof(PlaySmoothButton));
            }
        }
    }
}
