/*
 * Runs every request through one pipeline. CreateRequest resolves the address and sets the
 * headers, Send writes the body and checks the status, ReadAll drains the response, and the GET,
 * POST and PUT wrappers return the body as UTF-8 text or bytes. Read and Write convert between
 * JSON and the data contracts. initializeClient must be called before any request, because Address
 * and SetIsFilr depend on the server and base it stores. POST_async streams a file on its own
 * thread and reports progress through a FileProgressData that the caller polls.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Threading;
using System.Web;
using JalvoNo;

namespace FilrRestLib
{
    //**************************************************************************
    // WebServiceClient
    //
    // The REST client of the Filr server and of the meeting services.
    // An absolute http(s) address is used as it is, one starting with "/rest/"
    // goes after the server's scheme://host:port, any other path after the
    // base: the server + "/rest" for Filr, the url given to initializeClient
    // for the meeting services. Filr requests use Basic authentication, the
    // meeting services the bearer Token. Every HTTP or network failure throws
    // the WebException itself; redirects are not followed.
    //**************************************************************************
    public partial class WebServiceClient
    {
        /// <summary>
        /// When set, it is assigned to every request's ServerCertificateValidationCallback; when
        /// null, default certificate validation applies.
        /// </summary>
        public RemoteCertificateValidationCallback validateFunction;

        /// <summary>
        /// Called when a Filr request is answered with 401, just before the exception is rethrown.
        /// It may be null, and its return value is ignored.
        /// </summary>
        private readonly Func<bool> m_accountReset;
        private string m_server;
        private string m_base;
        private string m_user;
        private string m_password;
        /// <summary>
        /// Chooses the authorization header: Basic credentials when true, the bearer Token when
        /// false.
        /// </summary>
        private bool m_isFilr;
        /// <summary>
        /// Cleared by initializeClient and set only after a response in the 2xx range.
        /// </summary>
        private bool m_authenticated;

        public WebServiceClient(Func<bool> accountReset)
        {
            m_accountReset = accountReset;
            // Starting the tokens as empty strings means no Bearer header is sent until a token is
            // assigned.
            Token = "";
            RefreshToken = "";
        }

        public string Token { get; set; }
        public string RefreshToken { get; set; }

        public void initializeClient(string url, string user, string password)
        {
            Uri uri = new Uri(url);
            m_server = uri.GetLeftPart(UriPartial.Authority);
            // Trimming the trailing slash lets Address insert exactly one "/" before a relative
            // path.
            m_base = url.TrimEnd('/');
            m_user = user;
            m_password = password;
            m_authenticated = false;
        }

        // The client talks to a Filr (true) or Vibe (false) server; both serve
        // their REST API under WSStrings.filrBase with Basic authentication.
        public void SetIsFilr(bool isFilr)
        {
            m_isFilr = true;
            // Rebases relative paths onto the server's authority plus filrBase, replacing the url
            // given to initializeClient, whose m_server this line needs.
            m_base = m_server + WSStrings.filrBase;
        }

        // true once the server has accepted the credentials of a request
        public bool MultiFactorInitializationOK()
        {
            return m_authenticated;
        }

        private string Address(string url)
        {
            if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
                return url;
            if (url.StartsWith(WSStrings.filrBase + "/"))
                return m_server + url;
            return m_base + (url.StartsWith("/") ? url : "/" + url);
        }

        private HttpWebRequest CreateRequest(string method, string url, string contentType)
        {
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(Address(url));
            req.Method = method;
            // A 3xx reply is returned by GetResponse instead of being followed, and Send's status
            // check then turns it into a WebException.
            req.AllowAutoRedirect = false;
            req.Accept = "application/json";
            if (validateFunction != null)
                req.ServerCertificateValidationCallback = validateFunction;
            if (m_isFilr)
            {
                // A null password is sent as empty. For example, user "a" with a null password is
                // encoded from "a:". A null user sends no Authorization header at all.
                if (m_user != null)
                    req.Headers[HttpRequestHeader.Authorization] = "Basic " +
                        Convert.ToBase64String(Encoding.UTF8.GetBytes(m_user + ":" + (m_password ?? "")));
            }
            else if (!string.IsNullOrEmpty(Token))
                req.Headers[HttpRequestHeader.Authorization] = "Bearer " + Token;
            if (contentType != null)
                req.ContentType = contentType;
            return req;
        }

        // sends the request and returns its response; a status other than 2xx throws
        private HttpWebResponse Send(HttpWebRequest req, byte[] body)
        {
            if (body != null)
            {
                // ContentLength has to be set before GetRequestStream is called.
                req.ContentLength = body.Length;
                using (Stream s = req.GetRequestStream())
                    s.Write(body, 0, body.Length);
            }
            HttpWebResponse resp;
            try
            {
                resp = (HttpWebResponse)req.GetResponse();
            }
            catch (WebException wex)
            {
                HttpWebResponse failed = wex.Response as HttpWebResponse;
                // Only a Filr 401 that carries a response triggers the reset. Failures without a
                // response, such as timeouts or DNS errors, are rethrown as they are.
                if (m_isFilr && failed != null && failed.StatusCode == HttpStatusCode.Unauthorized && m_accountReset != null)
                    m_accountReset();
                throw;
            }
            // Catches the statuses that GetResponse returns without throwing, such as 3xx. The
            // response is attached to the exception so callers can read it.
            if ((int)resp.StatusCode < 200 || (int)resp.StatusCode > 299)
                throw new WebException("The remote server returned an error: (" + (int)resp.StatusCode + ") " + resp.StatusDescription + ".",
                    null, WebExceptionStatus.ProtocolError, resp);
            m_authenticated = true;
            return resp;
        }

        private static byte[] ReadAll(HttpWebResponse resp)
        {
            // Disposes both the response and its stream even if copying fails.
            using (resp)
            using (Stream s = resp.GetResponseStream())
            using (MemoryStream ms = new MemoryStream())
            {
                s.CopyTo(ms);
                return ms.ToArray();
            }
        }

        private string Request(string method, string url, byte[] body, string contentType)
        {
            // Runs the whole request in order: build, send with the body, read fully, then decode
            // as UTF-8.
            byte[] data = ReadAll(Send(CreateRequest(method, url, contentType), body));
            return Encoding.UTF8.GetString(data);
        }

        public string GET(string url)
        {
            return Request("GET", url, null, null);
        }

        public string POST(string url, string body)
        {
            return POST(url, body, "application/json");
        }

        public string POST(string url, string body, string contentType)
        {
            // A null body is sent as an empty body with ContentLength 0.
            return Request("POST", url, Encoding.UTF8.GetBytes(body ?? ""), contentType);
        }

        public string POST(string url, byte[] data)
        {
            return Request("POST", url, data, "application/octet-stream");
        }

        public string PUT(string url, string body)
        {
            return Request("PUT", url, Encoding.UTF8.GetBytes(body ?? ""), "application/json");
        }

        public byte[] GET_Download(string url)
        {
            return ReadAll(Send(CreateRequest("GET", url, null), null));
        }

        // writes the body to path; a failure's message from the server goes to asError
        public void GET_Download(string url, string path, bool isMailAttachment, ref string asError)
        {
            try
            {
                // The file is written only after the whole body has arrived, so a failed download
                // leaves any existing file at the path untouched.
                File.WriteAllBytes(path, GET_Download(url));
            }
            catch (WebException wex)
            {
                if (wex.Response != null)
                {
                    // The server's JSON error text is preferred over the generic WebException
                    // message. The exception is then rethrown, so the caller gets both the message
                    // and the exception.
                    string json = new StreamReader(wex.Response.GetResponseStream()).ReadToEnd();
                    FilrWebExceptionData data = FilrWebExceptionData.ConvertToFileWebExceptionData(json);
                    asError = (data != null && !string.IsNullOrEmpty(data.ExceptionMessage)) ? data.ExceptionMessage : wex.Message;
                }
                else
                    asError = wex.Message;
                throw;
            }
        }

        public string POST_file(string url, string localPath)
        {
            // Reads the whole file into memory and sends it as application/octet-stream.
            return POST(url, File.ReadAllBytes(localPath));
        }

        // uploads the file's bytes on a background thread
        public FileProgressData POST_async(string url, string localPath, string fileName)
        {
            // FileInfo.Length throws on the caller's thread if the file is missing, before any
            // thread is started.
            FileProgressData data = new FileProgressData()
            {
                url = url,
                file = localPath,
                fileName = fileName,
                _this = this,
                totalBytes = new FileInfo(localPath).Length
            };
            Thread upload = new Thread(() => Upload(data));
            // A background thread does not keep the process alive. The method returns at once, and
            // the caller polls done.
            upload.IsBackground = true;
            upload.Start();
            return data;
        }

        private void Upload(FileProgressData data)
        {
            try
            {
                HttpWebRequest req = CreateRequest("POST", data.url, "application/octet-stream");
                // With a fixed ContentLength and no write buffering, each chunk goes straight to
                // the connection, so currentBytes tracks bytes actually sent. A 150 KB file is
                // sent as chunks of 65536, 65536 and 22528 bytes.
                req.ContentLength = data.totalBytes;
                req.AllowWriteStreamBuffering = false;
                using (FileStream fs = File.OpenRead(data.file))
                using (Stream s = req.GetRequestStream())
                {
                    byte[] buffer = new byte[64 * 1024];
                    int n;
                    while ((n = fs.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        // Cancel is checked before each write. Aborting leaves result null while
                        // the finally block still sets done.
                        if (data.cancel)
                        {
                            req.Abort();
                            return;
                        }
                        s.Write(buffer, 0, n);
                        data.currentBytes += n;
                    }
                }
                // Handles a cancel that arrives after the last chunk is written but before the
                // response is read.
                if (data.cancel)
                {
                    req.Abort();
                    return;
                }
                // result is written before done, so a reader that sees done as true also sees the
                // final result.
                data.result = Encoding.UTF8.GetString(ReadAll(Send(req, null)));
            }
            catch (Exception)
            {
                // Any failure, including an HTTP error status, is reported only as a null result.
                data.result = null;
            }
            finally
            {
                data.done = true;
            }
        }

        private static T Read<T>(string json) where T : class
        {
            // A null or empty reply gives null, and JSON of another shape can also give null
            // through the "as" cast.
            if (string.IsNullOrEmpty(json))
                return null;
            DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(T));
            using (MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(json)))
                return ser.ReadObject(ms) as T;
        }

        private static string Write(object value)
        {
            // Serializes by the value's runtime type, so a null value throws.
            DataContractJsonSerializer ser = new DataContractJsonSerializer(value.GetType());
            using (MemoryStream ms = new MemoryStream())
            {
                ser.WriteObject(ms, value);
                return Encoding.UTF8.GetString(ms.ToArray());
            }
        }

        private static string Query(string value)
        {
            // A null value becomes an empty string, and a space is encoded as "+". For example, "a
            // b" becomes "a+b".
            return HttpUtility.UrlEncode(value ?? "");
        }
    }
}
