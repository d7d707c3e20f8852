/*
 * Speaks a line only when the TTS toggle is on, but always updates the subtitle.
 */
using FunnyBotShared;

namespace FunnyBotClient
{
    static class TTSManager
    {
        public static void SayLine(TTSLine line) {
            if (Form1.TTSToggle)
                line.Speak(true, 100);

            Form1.i.ChangeSubtitle(line.Display);
        }
    }
}
