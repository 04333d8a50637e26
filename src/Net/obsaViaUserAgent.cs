/*
 * Runs HTTP requests on background threads and keeps responses in a fixed-size ring buffer that
 * every instance shares. actionRequest first looks up the request string in that buffer and
 * answers the listener at once on a hit. On a miss it registers an HttpWorkingThread in the static
 * worker list and runs its doRequest on a new Thread. cacheResponse and removeWorkingThread are
 * the internal entry points for storing a response and unregistering a worker, and
 * cancelLastAction acts on the newest registered worker. The cache keeps records in insertion
 * order, each holding a start offset and size in the shared byte array, and evicts from the front
 * when space runs out.
 */
namespace renroFen.Net
{
    using System;
    using System.Collections.Generic;
    using System.Net.Sockets;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Threading;

    public class obsaViaUserAgent
    {
        public string name = "obsaViaUserAgent";
        public const string GET = "GET";
        public const string POST = "POST";
        /// <summary>
        /// Static ring buffer shared by all instances; record offsets index into it, and one
        /// response may wrap from the end back to offset 0.
        /// </summary>
        private static byte[] cache;
        /// <summary>
        /// Equals cache.Length minus the sizes of all records: addToCache subtracts a size and
        /// deleteFirstFromCache adds it back.
        /// </summary>
        private static int cacheSizeFree;
        /// <summary>
        /// Holds HttpWorkingThread objects in registration order, so the last entry is the one
        /// cancelLastAction cancels.
        /// </summary>
        private static List<object> workingThreads = new List<object>();
        /// <summary>
        /// Insertion order is also ring order: the oldest record is at index 0 and each new one
        /// starts where the newest one ends.
        /// </summary>
        private static List<ResponseRecord> actionRecords;
        public string serverUrl = "http://www.obsaViaSoft.com/";
        public string requestMethod = "GET";

        /// <summary>
        /// Because cache and actionRecords are static, each construction replaces the shared buffer
        /// and record list and drops every cached response for all instances. A negative cacheSize
        /// gives an empty buffer. A null serverUrl keeps the default, but requestMethod is stored
        /// as given, even when null.
        /// </summary>
        public obsaViaUserAgent(string name, int cacheSize, string serverUrl, string requestMethod)
        {
            this.name = name;
            cache = new byte[Math.Max(0, cacheSize)];
            cacheSizeFree = cache.Length;
            actionRecords = new List<ResponseRecord>();
            if (serverUrl != null)
            {
                this.serverUrl = serverUrl;
            }
            this.requestMethod = requestMethod;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        private static void addWorkingThread(HttpWorkingThread thread)
        {
            workingThreads.Add(thread);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        internal static void removeWorkingThread(HttpWorkingThread thread)
        {
            workingThreads.Remove(thread);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        internal static void cacheResponse(string requestString, byte[] response)
        {
            if (response != null)
            {
                addToCache(new ResponseRecord(requestString), response);
            }
        }

        /// <summary>
        /// Synchronized like cacheResponse, which is the only caller of addToCache, so a lookup
        /// never sees a half-added record.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static byte[] readFromCache(string requestString)
        {
            ResponseRecord record = null;
            int count = actionRecords.Count;
            byte[] buffer = null;
            int index = 0;
            // Linear search by exact string match, so the oldest matching record wins and a later
            // duplicate is never returned while the older one remains.
            while (index < count)
            {
                record = actionRecords[index];
                if (!record.param.Equals(requestString))
                {
                    record = null;
                }
                else
                {
                    break;
                }
                index++;
            }
            if (record != null)
            {
                buffer = new byte[record.size];
                // Copies in up to two pieces. For example, with a 10-byte cache and a record at 8
                // of size 5, length is min(2, 5) = 2 bytes from 8..9 and remainder is 3 bytes from
                // 0..2. With no match the method returns null.
                int length = Math.Min(cache.Length - record.startIndex, record.size);
                Array.Copy(cache, record.startIndex, buffer, 0, length);
                int remainder = record.size - length;
                if (remainder > 0)
                {
                    Array.Copy(cache, 0, buffer, length, remainder);
                }
            }
            return buffer;
        }

        private static bool addToCache(ResponseRecord ar, byte[] response)
        {
            // Evicts the oldest records until the response fits and returns false when eviction
            // stops, so a response longer than the whole buffer empties the cache and is then
            // rejected.
            while (cacheSizeFree < response.Length)
            {
                if (!deleteFirstFromCache())
                {
                    return false;
                }
            }
            if (cacheSizeFree < response.Length)
            {
                return false;
            }
            // New data starts right after the newest remaining record, wrapped with modulo, or at
            // 0 when none is left. Example: with a 10-byte cache, A at 0 size 4, B at 4 size 4 and
            // 2 free, adding 5 bytes evicts A (6 free), starts at 8, writes 2 bytes at 8..9 and 3
            // at 0..2, and leaves 1 free.
            int startIndex = 0;
            int count = actionRecords.Count;
            if (count > 0)
            {
                ResponseRecord last = actionRecords[count - 1];
                startIndex = (last.startIndex + last.size) % cache.Length;
            }
            int length = Math.Min(cache.Length - startIndex, response.Length);
            Array.Copy(response, 0, cache, startIndex, length);
            int remainder = response.Length - length;
            if (remainder > 0)
            {
                Array.Copy(response, length, cache, 0, remainder);
            }
            // The record gets its position only after the bytes are in place, so readFromCache can
            // copy it straight away.
            ar.startIndex = startIndex;
            ar.size = response.Length;
            actionRecords.Add(ar);
            cacheSizeFree -= ar.size;
            return true;
        }

        private static bool deleteFirstFromCache()
        {
            if (actionRecords.Count == 0)
            {
                return false;
            }
            ResponseRecord record = actionRecords[0];
            // A leading record whose startIndex is -1 is not evicted, so any response larger than
            // the current free space is then refused.
            if (record.startIndex == -1)
            {
                return false;
            }
            actionRecords.RemoveAt(0);
            cacheSizeFree += record.size;
            return true;
        }

        /// <summary>
        /// Same as the full overload with a timeout of 0.
        /// </summary>
        public Thread actionRequest(obsaViaActionListener listener, bool cache, int requestId, string requestString, object paramUserDefined)
        {
            return this.actionRequest(listener, cache, requestId, requestString, paramUserDefined, 0);
        }

        /// <summary>
        /// On a cache hit the listener is called synchronously on the caller's thread with null as
        /// the last argument, no thread starts and null is returned; with a null listener the hit
        /// is simply dropped. Otherwise it returns the started worker thread.
        /// </summary>
        public Thread actionRequest(obsaViaActionListener listener, bool cache, int requestId, string requestString, object paramUserDefined, int timeout)
        {
            Thread thread = null;
            // The cache is read only when the caller asks for it.
            byte[] buffer = cache ? readFromCache(requestString) : null;
            if (buffer != null)
            {
                if (listener != null)
                {
                    listener.onActionResponse(requestId, buffer, paramUserDefined, null);
                }
            }
            else
            {
                HttpWorkingThread worker = new HttpWorkingThread(listener, cache, requestId, this.serverUrl, this.requestMethod, requestString, paramUserDefined, timeout);
                addWorkingThread(worker);
                (thread = new Thread(new ThreadStart(worker.doRequest))).Start();
            }
            return thread;
        }

        /// <summary>
        /// Static variant for any URL and method; it never reads the cache and passes false as the
        /// worker's cache flag.
        /// </summary>
        public static Thread actionExternalRequest(obsaViaActionListener listener, int requestId, string serverUrl, string requestMethod, string requestString, object paramUserDefined, int timeout)
        {
            HttpWorkingThread worker = new HttpWorkingThread(listener, false, requestId, serverUrl, requestMethod, requestString, paramUserDefined, timeout);
            addWorkingThread(worker);
            Thread thread = new Thread(new ThreadStart(worker.doRequest));
            thread.Start();
            return thread;
        }

        public bool cancelLastAction()
        {
            return this.cancelLastAction(false);
        }

        /// <summary>
        /// The flag goes unchanged to HttpWorkingThread.cancel; the result is false when no worker
        /// is registered.
        /// </summary>
        public bool cancelLastAction(bool ingoreResult)
        {
            lock (typeof(obsaViaUserAgent))
            {
                int count = workingThreads.Count;
                // Only the most recently registered worker is cancelled. Entries leave the list
                // through removeWorkingThread, which takes this same lock.
                return ((count > 0) && ((HttpWorkingThread)workingThreads[count - 1]).cancel(ingoreResult));
            }
        }

        public bool cancelAction(Thread action)
        {
            workingThreads.Contains(action);
            return false;
        }

        /// <summary>
        /// Percent-escapes space, CR, LF and the listed punctuation, including '-', '.' and '~'.
        /// Letters, digits, '&amp;', '=', '_' and non-ASCII characters pass through as they are, so
        /// "a b&amp;c" becomes "a%20b&amp;c". A null parameter throws NullReferenceException at
        /// ToCharArray.
        /// </summary>
        public static string encode(string parameter)
        {
            char[] chArray = parameter.ToCharArray();
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < chArray.Length; i++)
            {
                switch (chArray[i])
                {
                    case ' ':
                        builder.Append("%20");
                        break;

                    case '!':
                        builder.Append("%21");
                        break;

                    case '"':
                        builder.Append("%22");
                        break;

                    case '#':
                        builder.Append("%23");
                        break;

                    case '$':
                        builder.Append("%24");
                        break;

                    case '%':
                        builder.Append("%25");
                        break;

                    case '\'':
                        builder.Append("%27");
                        break;

                    case '(':
                        builder.Append("%28");
                        break;

                    case ')':
                        builder.Append("%29");
                        break;

                    case '*':
                        builder.Append("%2A");
                        break;

                    case '+':
                        builder.Append("%2B");
                        break;

                    case ',':
                        builder.Append("%2C");
                        break;

                    case '-':
                        builder.Append("%2D");
                        break;

                    case '.':
                        builder.Append("%2E");
                        break;

                    case '/':
                        builder.Append("%2F");
                        break;

                    case ':':
                        builder.Append("%3A");
                        break;

                    case ';':
                        builder.Append("%3B");
                        break;

                    case '<':
                        builder.Append("%3C");
                        break;

                    case '>':
                        builder.Append("%3E");
                        break;

                    case '?':
                        builder.Append("%3F");
                        break;

                    case '@':
                        builder.Append("%40");
                        break;

                    case '[':
                        builder.Append("%5B");
                        break;

                    case '\\':
                        builder.Append("%5C");
                        break;

                    case ']':
                        builder.Append("%5D");
                        break;

                    case '^':
                        builder.Append("%5E");
                        break;

                    case '`':
                        builder.Append("%60");
                        break;

                    case '{':
                        builder.Append("%7B");
                        break;

                    case '|':
                        builder.Append("%7C");
                        break;

                    case '}':
                        builder.Append("%7D");
                        break;

                    case '~':
                        builder.Append("%7E");
                        break;

                    case '\n':
                        builder.Append("%0A");
                        break;

                    case '\r':
                        builder.Append("%0D");
                        break;

                    default:
                        builder.Append(chArray[i]);
                        break;
                }
            }
            return builder.ToString();
        }
    }
}
