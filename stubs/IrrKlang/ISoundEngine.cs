// Stand-in for the irrKlang sound engine (a sound device, not served for Mono): it lets the
// game's code run, and nothing is heard.
namespace IrrKlang
{
    public class ISoundEngine
    {
        public ISound Play2D(string soundFileName)
        {
            return Play2D(soundFileName, false);
        }

        public ISound Play2D(string soundFileName, bool playLooped)
        {
            return new ISound();
        }
    }

    public class ISound
    {
        public void Stop()
        {
        }
    }
}
