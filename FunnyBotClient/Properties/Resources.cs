/*
 * Gives typed access to the pictures embedded in the client assembly: one ResourceManager is built
 * on first use, and each property fetches its named object through it and casts it to a Bitmap.
 */
namespace FunnyBotClient.Properties
{
    /// <summary>
    /// The pictures in Properties/Resources.resx.
    /// </summary>
    internal static class Resources
    {
        static System.Resources.ResourceManager resourceManager;

        static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceManager == null)
                {
                    resourceManager = new System.Resources.ResourceManager("FunnyBotClient.Properties.Resources", typeof(Resources).Assembly);
                }

                return resourceManager;
            }
        }

        internal static System.Drawing.Bitmap FunnyBot
        {
            get
            {
                // GetObject returns null when no resource has this name, and the cast then yields
                // null rather than throwing.
                return (System.Drawing.Bitmap)ResourceManager.GetObject("FunnyBot");
            }
        }
    }
}
