namespace renroFen.Net
{
    using System;
    using System.IO;
    using System.Net;
    using System.Text;

    /// <summary>
    /// Makes one request of obsaViaUserAgent on its own thread and hands the reply to the listener.
    /// </summary>
    public class HttpWorkingThread
    {
        private obsaViaActionListener listener;
        private bool cache;
        private int requestId;
        private string serverUrl;
        private string requestMethod;
        private string requestString;
        private object paramUserDefined;
        private int timeout;
        private HttpWebRequest request;
        private bool cancelled = false;
        private bool ingoreResult = false;
        private bool finished = false;

        public HttpWorkingThread(obsaViaActionListener listener, bool cache, int requestId, string serverUrl, string requestMethod, string requestString, object paramUserDefined, int timeout)
        {
            this.listener = listener;
            this.cache = cache;
            this.requestId = requestId;
            this.serverUrl = serverUrl;
            this.requestMethod = requestMethod;
            this.requestString = requestString;
            this.paramUserDefined = paramUserDefined;
            this.timeout = timeout;
        }

        /// <summary>
        /// GET sends requestString as the query; POST sends it as a form body.
        /// </summary>
        public void doRequest()
        {
            byte[] response = null;
            Exception error = null;
            try
            {
                string url = this.serverUrl;
                if (this.requestMethod == obsaViaUserAgent.GET)
                {
                    url += "?" + this.requestString;
                }
                lock (this)
                {
                    this.request = (HttpWebRequest)WebRequest.Create(url);
                    if (this.cancelled)
                    {
                        this.request.Abort();
                    }
                }
                this.request.Method = this.requestMethod;
                if (this.timeout > 0)
                {
                    this.request.Timeout = this.timeout;
                }
                if (this.requestMethod == obsaViaUserAgent.POST)
                {
                    byte[] body = Encoding.UTF8.GetBytes(this.requestString);
                    this.request.ContentType = "application/x-www-form-urlencoded";
                    using (Stream stream = this.request.GetRequestStream())
                    {
                        stream.Write(body, 0, body.Length);
                    }
                }
                using (WebResponse reply = this.request.GetResponse())
                using (Stream stream = reply.GetResponseStream())
                using (MemoryStream memory = new MemoryStream())
                {
                    stream.CopyTo(memory);
                    response = memory.ToArray();
                }
                if (this.cache)
                {
                    obsaViaUserAgent.cacheResponse(this.requestString, response);
                }
            }
            catch (Exception e)
            {
                error = e;
            }
            lock (this)
            {
                this.finished = true;
            }
            try
            {
                if (this.listener != null && !this.ingoreResult)
                {
                    this.listener.onActionResponse(this.requestId, response, this.paramUserDefined, error);
                }
            }
            finally
            {
                obsaViaUserAgent.removeWorkingThread(this);
            }
        }

        /// <summary>
        /// Aborts the request and answers whether it was still running. With ingoreResult the
        /// listener is not called.
        /// </summary>
        public bool cancel(bool ingoreResult)
        {
            lock (this)
            {
                if (this.finished)
                {
                    return false;
                }
                this.ingoreResult = ingoreResult;
                this.cancelled = true;
                if (this.request != null)
                {
                    this.request.Abort();
                }
                return true;
            }
        }
    }
}
