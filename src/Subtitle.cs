namespace renroFen
{
    /// <summary>
    /// A subtitle file that Mplayer.Start hands to mplayer.
    /// </summary>
    public class Subtitle
    {
        public string Filename;
    }
}
