// Stand-in for the office device (a multifunction printer): not the device itself, a plain
// program that answers the inner layer's SOAP requests from a state file on this machine.
// It listens on 127.0.0.1 and [::1]: port 80 for the description, 50001 for SOAP over HTTP and
// 50003 for SOAP over HTTPS with a self-signed certificate made at start.
using System;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;
using System.Xml;

using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace DeviceStandIn
{
    public class DeviceServer : IDisposable
    {
        public const int DescriptionPort = 80;
        public const int HttpPort = 50001;
        public const int HttpsPort = 50003;

        private WebApplication m_App;

        /// <summary>
        /// The device's state, loaded from the state file; Set and Delete commands change it in memory.
        /// </summary>
        public DeviceState State { get; private set; }

        public DeviceServer(string statePath)
        {
            State = new DeviceState(statePath);
        }

        public void Start()
        {
            X509Certificate2 certificate = MakeCertificate();
            WebApplicationBuilder builder = WebApplication.CreateSlimBuilder();
            builder.Logging.ClearProviders();
            builder.WebHost.ConfigureKestrel(options =>
            {
                foreach (IPAddress address in new[] { IPAddress.Loopback, IPAddress.IPv6Loopback })
                {
                    options.Listen(address, DescriptionPort);
                    options.Listen(address, HttpPort);
                    options.Listen(address, HttpsPort, listen => listen.UseHttps(certificate));
                }
            });
            m_App = builder.Build();
            m_App.Run(Handle);
            m_App.StartAsync().GetAwaiter().GetResult();
        }

        /// <summary>
        /// Blocks until the program is asked to stop (Ctrl+C or SIGTERM).
        /// </summary>
        public void WaitForShutdown()
        {
            m_App.WaitForShutdown();
        }

        public void Stop()
        {
            if (m_App == null) return;
            m_App.StopAsync().GetAwaiter().GetResult();
            ((IDisposable)m_App).Dispose();
            m_App = null;
        }

        public void Dispose()
        {
            Stop();
        }

        private async Task Handle(HttpContext context)
        {
            string reply;
            bool fault = false;
            if (context.Connection.LocalPort == DescriptionPort)
            {
                if (context.Request.Method != "GET" || context.Request.Path != "/OpenAPI/DeviceDescription/")
                {
                    context.Response.StatusCode = 404;
                    return;
                }
                reply = State.Description();
            }
            else if (context.Request.Method == "POST")
            {
                string body = await new StreamReader(context.Request.Body, Encoding.UTF8).ReadToEndAsync();
                reply = State.Answer(body, out fault);
            }
            else
            {
                context.Response.StatusCode = 405;
                return;
            }
            context.Response.StatusCode = fault ? 500 : 200;
            context.Response.ContentType = "text/xml; charset=utf-8";
            await context.Response.WriteAsync(reply, Encoding.UTF8);
        }

        private static X509Certificate2 MakeCertificate()
        {
            using (RSA rsa = RSA.Create(2048))
            {
                CertificateRequest request = new CertificateRequest("CN=Device Stand-In, O=Device Stand-In", rsa, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
                SubjectAlternativeNameBuilder names = new SubjectAlternativeNameBuilder();
                names.AddIpAddress(IPAddress.Loopback);
                names.AddIpAddress(IPAddress.IPv6Loopback);
                names.AddDnsName("localhost");
                request.CertificateExtensions.Add(names.Build());
                DateTimeOffset now = DateTimeOffset.UtcNow;
                using (X509Certificate2 made = request.CreateSelfSigned(now.AddDays(-1), now.AddYears(1)))
                {
                    return X509CertificateLoader.LoadPkcs12(made.Export(X509ContentType.Pfx), null);
                }
            }
        }
    }
}
