using System.Drawing;
using System.Resources;

namespace renroFen.Properties
{
    /// <summary>
    /// Strongly typed access to the images in Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("renroFen.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static Bitmap ButtonPlay { get { return (Bitmap)ResourceManager.GetObject("ButtonPlay"); } }
        internal static Bitmap ButtonPlayHover { get { return (Bitmap)ResourceManager.GetObject("ButtonPlayHover"); } }
        internal static Bitmap ButtonPlayDown { get { return (Bitmap)ResourceManager.GetObject("ButtonPlayDown"); } }
        internal static Bitmap ButtonPause { get { return (Bitmap)ResourceManager.GetObject("ButtonPause"); } }
        internal static Bitmap ButtonPauseHover { get { return (Bitmap)ResourceManager.GetObject("ButtonPauseHover"); } }
        internal static Bitmap ButtonPauseDown { get { return (Bitmap)ResourceManager.GetObject("ButtonPauseDown"); } }
        internal static Bitmap ButtonStop { get { return (Bitmap)ResourceManager.GetObject("ButtonStop"); } }
        internal static Bitmap ButtonStopHover { get { return (Bitmap)ResourceManager.GetObject("ButtonStopHover"); } }
        internal static Bitmap ButtonStopDown { get { return (Bitmap)ResourceManager.GetObject("ButtonStopDown"); } }
        internal static Bitmap ButtonOpen { get { return (Bitmap)ResourceManager.GetObject("ButtonOpen"); } }
        internal static Bitmap ButtonOpenHover { get { return (Bitmap)ResourceManager.GetObject("ButtonOpenHover"); } }
        internal static Bitmap ButtonOpenDown { get { return (Bitmap)ResourceManager.GetObject("ButtonOpenDown"); } }
        internal static Bitmap ButtonVolume { get { return (Bitmap)ResourceManager.GetObject("ButtonVolume"); } }
        internal static Bitmap ButtonVolumeHover { get { return (Bitmap)ResourceManager.GetObject("ButtonVolumeHover"); } }
        internal static Bitmap ButtonVolumeDown { get { return (Bitmap)ResourceManager.GetObject("ButtonVolumeDown"); } }
        internal static Bitmap ButtonMute { get { return (Bitmap)ResourceManager.GetObject("ButtonMute"); } }
        internal static Bitmap ButtonMuteHover { get { return (Bitmap)ResourceManager.GetObject("ButtonMuteHover"); } }
        internal static Bitmap ButtonMuteDown { get { return (Bitmap)ResourceManager.GetObject("ButtonMuteDown"); } }
        internal static Bitmap ButtonAbout { get { return (Bitmap)ResourceManager.GetObject("ButtonAbout"); } }
        internal static Bitmap ButtonAboutHover { get { return (Bitmap)ResourceManager.GetObject("ButtonAboutHover"); } }
        internal static Bitmap ButtonAboutDown { get { return (Bitmap)ResourceManager.GetObject("ButtonAboutDown"); } }
        internal static Bitmap sound_track_back { get { return (Bitmap)ResourceManager.GetObject("sound_track_back"); } }
    }
}
