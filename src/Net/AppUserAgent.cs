namespace renroFen.Net
{
    using System;
    using System.Text;

    /// <summary>
    /// The program's user agent: asks the vendor's server for the newest version and hands the
    /// reply to MainForm.DoVersionCheck.
    /// </summary>
    public class AppUserAgent : obsaViaUserAgent, obsaViaActionListener
    {
        public AppUserAgent(string name, int cacheSize, string serverUrl)
            : base(name, cacheSize, serverUrl, GET)
        {
        }

        public void checkNewVersion()
        {
            this.actionRequest(this, true, 0, "name=" + encode(this.name) + "&version=" + encode(MainForm.m_strVersion), null);
        }

        public void onActionResponse(int requestId, byte[] response, object paramUserDefined, Exception error)
        {
            if (response != null)
            {
                MainForm.m_This.DoVersionCheck(Encoding.UTF8.GetString(response));
            }
        }
    }
}
