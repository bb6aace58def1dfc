// Stand-in for the maker's base library (DRADEVIO.OpenAPISDK.BaseLayer), which can't be had:
// sends one SOAP request to the device over HTTP or HTTPS and returns the reply text.
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography.X509Certificates;
using System.Text;


namespace DRADEVIO.OpenAPISDK.BaseLayer.AppRequest
{
    public class AppRequest
    {
        private readonly string m_Host;

        public int Timeout = 300000;
        public bool UseSSL;
        public int DevPortNo;
        public string OpenAPIUserName;
        public string OpenAPIPassword;

        /// <summary>
        /// The device's certificate, kept from the last request over HTTPS.
        /// </summary>
        public X509Certificate Certificate;

        public AppRequest(string host, int port, bool ssl, string user, string password, DRADEVIO.OpenAPISDK.BaseLayer.DataModels.Version version)
        {
            m_Host = host;
            DevPortNo = port;
            UseSSL = ssl;
            OpenAPIUserName = user;
            OpenAPIPassword = password;
        }

        /// <summary>
        /// Posts message, wrapped in a SOAP envelope, as the SOAP action command and returns the
        /// reply body whatever the HTTP status. Throws on a transport failure or a timeout.
        /// </summary>
        public string Request(string command, int mainResult, int subResult, string message)
        {
            HttpClientHandler handler = new HttpClientHandler();
            handler.ServerCertificateCustomValidationCallback = (request, cert, chain, errors) =>
            {
                if (cert != null) Certificate = new X509Certificate(cert);
                return true;
            };
            using (HttpClient client = new HttpClient(handler))
            {
                client.Timeout = TimeSpan.FromMilliseconds(Timeout);
                string url = string.Format("{0}://{1}:{2}/", UseSSL ? "https" : "http", HostForUrl(m_Host), DevPortNo);
                string body = "<?xml version=\"1.0\" encoding=\"utf-8\"?><env:Envelope xmlns:env=\"http://schemas.xmlsoap.org/soap/envelope/\"><env:Body>"
                    + message + "</env:Body></env:Envelope>";
                HttpRequestMessage req = new HttpRequestMessage(HttpMethod.Post, url);
                req.Content = new StringContent(body, Encoding.UTF8, "text/xml");
                req.Headers.TryAddWithoutValidation("SOAPAction", "\"" + command + "\"");
                if (!string.IsNullOrEmpty(OpenAPIUserName))
                {
                    string pair = OpenAPIUserName + ":" + (OpenAPIPassword ?? "");
                    req.Headers.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.UTF8.GetBytes(pair)));
                }
                HttpResponseMessage res = client.Send(req);
                return res.Content.ReadAsStringAsync().GetAwaiter().GetResult();
            }
        }

        internal static string HostForUrl(string host)
        {
            IPAddress address;
            if (IPAddress.TryParse(host, out address) && address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6)
            {
                return "[" + host + "]";
            }
            return host;
        }
    }
}
