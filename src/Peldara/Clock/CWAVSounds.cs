using System.Media;

namespace Peldara.Clock {
    // Plays the WAV file of a ringing alarm
    public class CWAVSounds {
        // Flag values of the Windows sound API
        public const int SND_ASYNC = 0x0001;
        public const int SND_LOOP = 0x0008;

        SoundPlayer m_player;

        // Loops with SND_LOOP, returns at once with SND_ASYNC, else plays to the end
        public void Play(string path, int flags) {
            StopPlay();
            m_player = new SoundPlayer(path);
            // Loaded here, so a missing or broken file throws to the caller
            m_player.Load();
            if ((flags & SND_LOOP) != 0) {
                m_player.PlayLooping();
            }
            else if ((flags & SND_ASYNC) != 0) {
                m_player.Play();
            }
            else {
                m_player.PlaySync();
            }
        }

        public void StopPlay() {
            if (m_player != null) {
                m_player.Stop();
            }
        }
    }
}
