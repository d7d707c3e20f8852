/*
 * Pairs the text shown on screen with the text spoken aloud, and serializes both for the packages
 * that carry lines. Speak turns the spoken text into a new WAV file in a folder beside the entry
 * assembly and plays it through one shared sound engine. It can also wait out the clip's length,
 * measured through the Windows multimedia API. ClearFiles removes that folder.
 */
using IrrKlang;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Speech.AudioFormat;
using System.Speech.Synthesis;
using System.Text;
using System.Threading;

namespace FunnyBotShared
{
    public class TTSLine
    {
        public string Display { get; private set; }

        string Audio { get; set; }

        static ISoundEngine engine;

        public TTSLine(string display, string audio)
        {
            this.Display = display;
            this.Audio = audio;

            // Only Audio gets '#' spelled out, so speech reads it as a word while Display keeps
            // the symbol.
            ReplaceHashtag();
        }

        void ReplaceHashtag()
        {
            if (this.Audio.Contains("#"))
            {
                this.Audio = this.Audio.Replace("#", " hashtag ");
            }
        }

        public TTSLine(string both) : this(both, both) { }

        /// <summary>
        /// Returns a new line with every "{name}" placeholder filled in both texts;
        /// Replace("player", "Bob") turns "Hi {player}" into "Hi Bob". The new line repeats the '#'
        /// expansion, so a '#' inside target is spoken too.
        /// </summary>
        public TTSLine Replace(string name, string target)
        {
            return new TTSLine(Display.Replace("{" + name + "}", target), Audio.Replace("{" + name + "}", target));
        }

        public void Speak(bool async = true, int volume = 100)
        {
            string folderPath = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + "\\Voice Line\\";

            if (!Directory.Exists(folderPath))
            {
                Directory.CreateDirectory(folderPath);
            }

            // A fresh GUID name on each call keeps every clip in its own file.
            string filePath = folderPath + Guid.NewGuid() + ".wav";

            using (var ss = new SpeechSynthesizer())
            {
                // SpeechSynthesizer accepts volumes from 0 to 100; a volume of 0 also skips
                // playback below.
                ss.Volume = volume;
                ss.Rate = 0;
                ss.SetOutputToWaveFile(filePath, new SpeechAudioFormatInfo(32000, AudioBitsPerSample.Sixteen, AudioChannel.Mono));

                // Speak is synchronous, so the WAV file is complete when it returns; output is
                // then detached from the file before playback.
                ss.Speak(Audio);
                ss.SetOutputToNull();

                if (volume > 0)
                {
                    // One engine is created on the first audible call and reused by every later
                    // line.
                    engine = engine ?? new ISoundEngine();
                    engine.Play2D(filePath);
                }
            }

            // Play2D returns at once, so a synchronous call waits out the clip's length; it waits
            // even when the volume was 0 and nothing played.
            if (async == false)
            {
                Thread.Sleep(GetSoundLength(filePath));
            }
        }

        /// <summary>
        /// Deletes the clip folder and everything in it; Speak recreates the folder on its next
        /// call.
        /// </summary>
        public static void ClearFiles()
        {
            string folderPath = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + "\\Voice Line\\";

            if (Directory.Exists(folderPath))
            {
                Directory.Delete(folderPath, true);
            }
        }

        public void Serialize(SerializerWriter writer)
        {
            writer.WriteString(this.Display);
            writer.WriteString(this.Audio);
        }

        /// <summary>
        /// Assigns both texts directly without repeating the '#' expansion, since the sender
        /// serialized Audio after that step.
        /// </summary>
        public void Deserialize(SerializerReader reader)
        {
            this.Display = reader.ReadString();
            this.Audio = reader.ReadString();
        }

        [DllImport("winmm.dll", EntryPoint = "mciSendString")]
        static extern uint mciSendString(
            string command,
            StringBuilder returnValue,
            int returnLength,
            IntPtr winHandle);

        /// <summary>
        /// Opens the file under a fixed MCI alias, asks for its length and closes it. The waveaudio
        /// default time unit is milliseconds, which matches Thread.Sleep. If MCI fails, the buffer
        /// does not parse and 0 is returned.
        /// </summary>
        public static int GetSoundLength(string fileName)
        {
            StringBuilder lengthBuffer = new StringBuilder(32);
            mciSendString(string.Format("open \"{0}\" type waveaudio alias wave", fileName), null, 0, IntPtr.Zero);
            mciSendString("status wave length", lengthBuffer, lengthBuffer.Capacity, IntPtr.Zero);
            mciSendString("close wave", null, 0, IntPtr.Zero);

            int length = 0;
            int.TryParse(lengthBuffer.ToString(), out length);

            return length;
        }
    }
}
