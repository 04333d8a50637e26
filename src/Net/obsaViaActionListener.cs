namespace renroFen.Net
{
    using System;

    public interface obsaViaActionListener
    {
        /// <summary>
        /// error is null on success; on failure response is null.
        /// </summary>
        void onActionResponse(int requestId, byte[] response, object paramUserDefined, Exception error);
    }
}
