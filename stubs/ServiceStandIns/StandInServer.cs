// STAND-IN: replaces the outside servers that GroupWiseFilr talks to, none of which can be had
// here: the Filr server's REST API (under /rest), and the meeting services with their sign-in
// services. Everything is kept in memory: a few users, folders and a team workspace are seeded
// at start, everything else is made by the calls. Listens on 127.0.0.1 only.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Threading;

namespace ServiceStandIns
{
    public class StandInServer
    {
        private readonly HttpListener m_listener = new HttpListener();
        private readonly FilrStandIn m_filr;
        private readonly ZoomStandIn m_zoom = new ZoomStandIn();
        private readonly WebExStandIn m_webex = new WebExStandIn();
        private readonly GraphStandIn m_graph = new GraphStandIn();

        public StandInServer(int port)
        {
            // Plain HTTP on loopback only, whereas Microsoft Graph and the Microsoft sign-in
            // service are served only over HTTPS.
            BaseUrl = "http://127.0.0.1:" + port;
            m_listener.Prefixes.Add(BaseUrl + "/");
            m_filr = new FilrStandIn();
        }

        public string BaseUrl { get; private set; }
        public FilrStandIn Filr { get { return m_filr; } }
        public ZoomStandIn Zoom { get { return m_zoom; } }
        public WebExStandIn WebEx { get { return m_webex; } }
        public GraphStandIn Graph { get { return m_graph; } }

        public void Start()
        {
            m_listener.Start();
            Thread accept = new Thread(Accept);
            accept.IsBackground = true;
            accept.Start();
            // One request at once, so that the listener's request parsing is set up before a
            // code-pages encoding provider is registered in this process (AngleSharp registers
            // one whose ANSI code page lookup fails under Mono).
            try { new WebClient().DownloadString(BaseUrl + "/"); } catch (WebException) { }
        }

        private void Accept()
        {
            while (m_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = m_listener.GetContext();
                }
                catch (Exception)
                {
                    continue;
                }
                Thread worker = new Thread(() => Handle(context));
                worker.IsBackground = true;
                worker.Start();
            }
        }

        private void Handle(HttpListenerContext context)
        {
            Exchange ex = new Exchange(context);
            try
            {
                string path = context.Request.Url.AbsolutePath;
                if (path.StartsWith("/rest/") || path == "/rest")
                    m_filr.Handle(ex, path.Substring(5));
                else if (path.StartsWith("/zoom/"))
                    m_zoom.Handle(ex, path.Substring(5));
                else if (path.StartsWith("/webex/"))
                    m_webex.Handle(ex, path.Substring(6));
                else if (path.StartsWith("/mslogin/"))
                    m_graph.Handle(ex, path.Substring(8), true);
                else if (path.StartsWith("/graph/v1.0/"))
                    m_graph.Handle(ex, path.Substring(11), false);
                else if (path.StartsWith("/ssf/s/readFile/"))
                    m_filr.HandlePublic(ex, path);
                else
                    ex.Status(404);
            }
            catch (Exception e)
            {
                // the client may have gone away, and the answer cannot be written
                try { ex.Status(500, e.Message); } catch (Exception) { }
            }
            finally
            {
                try { context.Response.Close(); } catch (Exception) { }
            }
        }

        // returns a free TCP port on 127.0.0.1
        public static int FreePort()
        {
            System.Net.Sockets.TcpListener l = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }
    }

    // one request and its answer
    public class Exchange
    {
        private readonly HttpListenerContext m_context;
        private byte[] m_body;

        public Exchange(HttpListenerContext context)
        {
            m_context = context;
        }

        public string Method { get { return m_context.Request.HttpMethod; } }
        public HttpListenerRequest Request { get { return m_context.Request; } }

        public string Query(string name)
        {
            return m_context.Request.QueryString[name];
        }

        public int QueryInt(string name, int fallback)
        {
            int value;
            return int.TryParse(Query(name), out value) ? value : fallback;
        }

        public byte[] Body()
        {
            if (m_body == null)
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    m_context.Request.InputStream.CopyTo(ms);
                    if (m_context.Request.ContentLength64 > ms.Length)
                        throw new System.IO.IOException("The request body was cut off");
                    m_body = ms.ToArray();
                }
            }
            return m_body;
        }

        public string BodyText()
        {
            return Encoding.UTF8.GetString(Body());
        }

        public T BodyJson<T>() where T : class
        {
            return ReadJson<T>(BodyText());
        }

        public static T ReadJson<T>(string json) where T : class
        {
            if (string.IsNullOrEmpty(json))
                return null;
            DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(T));
            using (MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(json)))
                return ser.ReadObject(ms) as T;
        }

        public static string WriteJson<T>(T value)
        {
            DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(T));
            using (MemoryStream ms = new MemoryStream())
            {
                ser.WriteObject(ms, value);
                return Encoding.UTF8.GetString(ms.ToArray());
            }
        }

        public void Json<T>(T value, int status = 200)
        {
            Send(status, "application/json", Encoding.UTF8.GetBytes(WriteJson(value)));
        }

        public void Bytes(byte[] data, string contentType = "application/octet-stream")
        {
            Send(200, contentType, data);
        }

        public void Status(int status, string message = null)
        {
            Send(status, "text/plain", Encoding.UTF8.GetBytes(message ?? ""));
        }

        public void Redirect(string location)
        {
            m_context.Response.Headers["Location"] = location;
            Send(302, "text/plain", new byte[0]);
        }

        public void Header(string name, string value)
        {
            m_context.Response.Headers[name] = value;
        }

        public void Send(int status, string contentType, byte[] data)
        {
            m_context.Response.StatusCode = status;
            m_context.Response.ContentType = contentType;
            m_context.Response.ContentLength64 = data.Length;
            m_context.Response.OutputStream.Write(data, 0, data.Length);
        }
    }
}
