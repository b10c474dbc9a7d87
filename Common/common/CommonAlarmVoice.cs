using System.Media;

namespace common
{
    /// <summary>
    /// 报警声音
    /// </summary>
    public class CommonAlarmVoice
    {
        public static CommonAlarmVoice Instance { get; } = new CommonAlarmVoice();

        private SoundPlayer _player;

        /// <summary>
        /// on: plays the wav file; off: stops the sound that is playing.
        /// </summary>
        public void SetAlarm(bool on, string wavFile)
        {
            _player?.Stop();
            _player = null;
            if (on)
            {
                _player = new SoundPlayer(wavFile);
                _player.Play();
            }
        }
    }
}
