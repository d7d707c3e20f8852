// Stand-in for System.Speech (Windows only; Mono has none): speech is synthesized by handing
// the text on to Debian's espeak-ng, which writes the wave file.
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Speech.AudioFormat;

namespace System.Speech.AudioFormat
{
    public enum AudioBitsPerSample { Sixteen = 16 }

    public enum AudioChannel { Mono = 1 }

    public class SpeechAudioFormatInfo
    {
        public SpeechAudioFormatInfo(int samplesPerSecond, AudioBitsPerSample bitsPerSample, AudioChannel channel)
        {
        }
    }
}

namespace System.Speech.Synthesis
{
    public sealed class SpeechSynthesizer : IDisposable
    {
        string waveFile;

        // 0 to 100, as on Windows; espeak-ng's amplitude runs 0 to 200 with 100 as its default.
        public int Volume { get; set; } = 100;

        // -10 to 10, as on Windows; 0 is espeak-ng's default of 175 words a minute.
        public int Rate { get; set; }

        public void SetOutputToWaveFile(string path, SpeechAudioFormatInfo formatInfo)
        {
            // The game builds Windows paths; espeak-ng is not covered by MONO_IOMAP.
            waveFile = path.Replace('\\', Path.DirectorySeparatorChar);
        }

        public void SetOutputToNull()
        {
            waveFile = null;
        }

        public void Speak(string textToSpeak)
        {
            var info = new ProcessStartInfo("espeak-ng", "--stdin -a " + Volume + " -s " + (175 + Rate * 15) + " -w \"" + waveFile + "\"")
            {
                UseShellExecute = false,
                RedirectStandardInput = true
            };

            using (Process process = Process.Start(info))
            {
                byte[] text = Encoding.UTF8.GetBytes(textToSpeak);
                process.StandardInput.BaseStream.Write(text, 0, text.Length);
                process.StandardInput.Close();
                process.WaitForExit();
            }
        }

        public void Dispose()
        {
        }
    }
}
