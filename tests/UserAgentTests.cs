/*
 * Tests the version check and the obsaViaUserAgent HTTP client against local servers: a Python
 * stub on a free port, and a small HttpListener server that counts its requests. Listener records
 * what the agent hands back and on which thread, and signals Done so a test can wait for it.
 * Further tests cover the shared static response cache, query encoding and the JSON parser.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using renroFen.JSON;
using renroFen.Net;
using Xunit;

namespace renroFen.Tests
{
    public class UserAgentTests : TestBase
    {
        private static int FreePort()
        {
            // Port 0 lets the system pick a free port, which is read and then released for the
            // caller to bind.
            var socket = new TcpListener(IPAddress.Loopback, 0);
            socket.Start();
            int port = ((IPEndPoint)socket.LocalEndpoint).Port;
            socket.Stop();
            return port;
        }

        /// <summary>An HTTP server on loopback that answers "reply N" to its Nth request.</summary>
        private class Server : IDisposable
        {
            private HttpListener http = new HttpListener();
            public string Url = "http://127.0.0.1:" + FreePort() + "/";
            public int Hits;
            public string Method, Query, Body;

            public Server(int delay = 0)
            {
                http.Prefixes.Add(Url);
                http.Start();
                // A background thread serves one request at a time. It records the method, query
                // and body, waits delay ms, then answers "reply N", where N counts the requests so
                // far.
                new Thread(() =>
                {
                    while (http.IsListening)
                    {
                        HttpListenerContext context = http.GetContext();
                        Hits++;
                        Method = context.Request.HttpMethod;
                        Query = context.Request.Url.Query;
                        Body = new StreamReader(context.Request.InputStream).ReadToEnd();
                        Thread.Sleep(delay);
                        byte[] reply = Encoding.UTF8.GetBytes("reply " + Hits);
                        context.Response.OutputStream.Write(reply, 0, reply.Length);
                        context.Response.Close();
                    }
                }) { IsBackground = true }.Start();
            }

            public void Dispose()
            {
                http.Close();
            }
        }

        private class Listener : obsaViaActionListener
        {
            public ManualResetEvent Done = new ManualResetEvent(false);
            public string Response;
            public Exception Error;
            public int Thread;

            /// <summary>
            /// The agent's callback: a null response stays null, and Done is set last so a waiting
            /// test sees the other fields.
            /// </summary>
            public void onActionResponse(int requestId, byte[] response, object paramUserDefined, Exception error)
            {
                Response = response == null ? null : Encoding.UTF8.GetString(response);
                Error = error;
                Thread = Environment.CurrentManagedThreadId;
                Done.Set();
            }
        }

        [Fact]
        public void NewerVersionOpensUpdateFormWhoseButtonOpensTheUrl()
        {
            int port = FreePort();
            string stub = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "update_server.py");
            // The stub gets the port, the version it announces, the message and the download URL.
            var server = Process.Start("python3", stub + " " + port + " 1.2.0 \"Get 1.2.0\" http://downloads.example/new.exe");
            File.Delete(Opened);
            try
            {
                // Gives the stub time to start.
                Thread.Sleep(1000);
                // The app's requests go to the stub through the default proxy. The finally block
                // puts the closed proxy back and kills the stub.
                WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port + "/", true);
                var form = Player(null);
                string message = null;
                OnDialog<UpdateForm>(update =>
                {
                    message = update.richTextMessage.Text;
                    update.Controls.OfType<Button>().First(b => b.Text == "Download").PerformClick();
                });
                Assert.True(Pump(() => message != null && File.Exists(Opened)));
                Assert.Equal("Get 1.2.0", message);
                // The fake xdg-open writes its argument with echo, which adds the trailing
                // newline.
                Assert.True(Pump(() => File.ReadAllText(Opened) == "http://downloads.example/new.exe\n", 2000));
                form.Close();
            }
            finally
            {
                WebRequest.DefaultWebProxy = ClosedProxy;
                server.Kill();
            }
        }

        [Fact]
        public void UnreachableServerOpensNothing()
        {
            var form = Player(null);
            // With the closed proxy, the check can only fail. After the agent exists, another
            // second passes before the test confirms that no update form opened.
            Assert.True(Pump(() => MainForm.userAgent != null));
            Pump(() => false, 1000);
            Assert.Empty(Application.OpenForms.OfType<UpdateForm>());
            form.Close();
        }

        [Fact]
        public void SameVersionIsNotNewer()
        {
            var form = Player(null);
            // 1.1.0 is the version the About dialog shows, so an equal version leaves no message.
            form.DoVersionCheck("{\"version\": \"1.1.0\", \"message\": \"m\", \"url\": \"u\"}");
            Assert.Null(form.m_message);
            form.Close();
        }

        [Fact]
        public void CachedRequestIsAnsweredAtOnceWithoutAThread()
        {
            using (var server = new Server())
            {
                var agent = new obsaViaUserAgent("test", 1024, server.Url, obsaViaUserAgent.GET);
                var first = new Listener();
                // The first call goes to the server and returns a non-null value. Its reply
                // reaches the listener later, which the test waits for.
                Assert.NotNull(agent.actionRequest(first, true, 1, "a=1&b=x", null));
                Assert.True(first.Done.WaitOne(5000));
                Assert.Equal("reply 1", first.Response);
                Assert.Equal("?a=1&b=x", server.Query);
                var second = new Listener();
                // The same parameters come from the cache: the call returns null, the listener
                // runs on the calling thread, and the server still has only one hit.
                Assert.Null(agent.actionRequest(second, true, 2, "a=1&b=x", null));
                Assert.Equal("reply 1", second.Response);
                Assert.Equal(Environment.CurrentManagedThreadId, second.Thread);
                Assert.Equal(1, server.Hits);
            }
        }

        [Fact]
        public void ExternalRequestUsesTheGivenServerAndMethod()
        {
            using (var server = new Server())
            {
                var listener = new Listener();
                // The static call takes its URL and method per request. With POST, the parameters
                // go in the body rather than the query.
                obsaViaUserAgent.actionExternalRequest(listener, 3, server.Url, obsaViaUserAgent.POST, "name=x&v=1", null, 5000);
                Assert.True(listener.Done.WaitOne(5000));
                Assert.Equal("reply 1", listener.Response);
                Assert.Equal("POST", server.Method);
                Assert.Equal("name=x&v=1", server.Body);
            }
        }

        [Fact]
        public void CancelLastActionStopsTheNewestRequest()
        {
            using (var server = new Server(3000))
            {
                var agent = new obsaViaUserAgent("test", 1024, server.Url, obsaViaUserAgent.GET);
                var listener = new Listener();
                // The server delays 3 s, so the request is still open when it is cancelled 500 ms
                // later. The listener is then called with no response and an error.
                agent.actionRequest(listener, false, 4, "slow=1", null);
                Thread.Sleep(500);
                Assert.True(agent.cancelLastAction());
                Assert.True(listener.Done.WaitOne(2000));
                Assert.Null(listener.Response);
                Assert.NotNull(listener.Error);
            }
        }

        [Fact]
        public void RingCacheEvictsTheOldestAndWrapsRound()
        {
            // The instance is built only to size the shared cache at 100 bytes. Three 40-byte
            // entries need 120 bytes, so "a" is evicted and "c" wraps past the end.
            new obsaViaUserAgent("test", 100, null, obsaViaUserAgent.GET);
            byte[] a = Enumerable.Repeat((byte)1, 40).ToArray();
            byte[] b = Enumerable.Repeat((byte)2, 40).ToArray();
            // Each byte of c is different, so a wrong join at the wrap would show.
            byte[] c = Enumerable.Range(0, 40).Select(i => (byte)i).ToArray();
            obsaViaUserAgent.cacheResponse("a", a);
            obsaViaUserAgent.cacheResponse("b", b);
            obsaViaUserAgent.cacheResponse("c", c);
            Assert.Null(obsaViaUserAgent.readFromCache("a"));
            Assert.Equal(b, obsaViaUserAgent.readFromCache("b"));
            Assert.Equal(c, obsaViaUserAgent.readFromCache("c"));
        }

        [Fact]
        public void CacheStaysWholeWhileThreadsWriteAndReadIt()
        {
            new obsaViaUserAgent("test", 1000, null, obsaViaUserAgent.GET);
            Exception error = null;
            // Four threads store and read replies of 37, 44, 51 and 58 bytes, 190 in all, in a
            // 1000-byte cache. A read may miss but must never return a mix.
            var threads = Enumerable.Range(1, 4).Select(n => new Thread(() =>
            {
                byte[] reply = Enumerable.Repeat((byte)n, 30 + 7 * n).ToArray();
                try
                {
                    for (int i = 0; i < 20000; i++)
                    {
                        obsaViaUserAgent.cacheResponse("r" + n, reply);
                        byte[] read = obsaViaUserAgent.readFromCache("r" + n);
                        Assert.True(read == null || read.SequenceEqual(reply));
                    }
                }
                catch (Exception x)
                {
                    // Assert failures on worker threads would not reach xUnit, so the last one is
                    // kept and checked after Join.
                    error = x;
                }
            })).ToList();
            threads.ForEach(t => t.Start());
            threads.ForEach(t => t.Join());
            Assert.Null(error);
        }

        [Fact]
        public void EncodeEscapesAllButLettersDigitsAmpersandAndEquals()
        {
            // '-', '.', '~', '/' and '%' are escaped, while '_' and 'é' pass through as they are.
            Assert.Equal("a%20b&c=d%2De%2Ef%7E%2F%25_é", obsaViaUserAgent.encode("a b&c=d-e.f~/%_é"));
        }

        [Fact]
        public void ParserReadsEveryKindOfValue()
        {
            var obj = new JsonParser(new StringReader(
                "{ \"s\": \"a\\\"b\\\\c\\/d\\n\\u00e9\", \"n\": -1.5e2, \"t\": true, \"f\": false, \"z\": null, " +
                "\"a\": [1, {\"x\": \"y\"}, []], \"o\": {} }"), true).ParseObject();
            Assert.Equal("a\"b\\c/d\né", obj["s"].ToString());
            // Numbers come back as double: -1.5e2 becomes -150.0 and 1 becomes 1.0. Arrays are
            // List<object>, and objects are JsonObject.
            Assert.Equal(-150.0, obj["n"]);
            Assert.Equal(true, obj["t"]);
            Assert.Equal(false, obj["f"]);
            Assert.Null(obj["z"]);
            var array = (List<object>)obj["a"];
            Assert.Equal(1.0, array[0]);
            Assert.Equal("y", ((JsonObject)array[1])["x"].ToString());
            Assert.Empty((List<object>)array[2]);
            Assert.Empty((JsonObject)obj["o"]);
            // A missing key reads as null.
            Assert.Null(obj["absent"]);
        }
    }
}
