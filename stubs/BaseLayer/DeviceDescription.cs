// Stand-in for the maker's base library (DRADEVIO.OpenAPISDK.BaseLayer), which can't be had:
// reads the device's description document over HTTP.
using System;
using System.Net.Http;
using System.Xml;

namespace DRADEVIO.OpenAPISDK.BaseLayer.Discovery
{
    public class DeviceDescription
    {
        /// <summary>
        /// Gets url and returns the reply as an XmlDocument, or null on any failure.
        /// </summary>
        public static XmlDocument GetDeviceCapabilityByHttp(string url, int timeout)
        {
            try
            {
                using (HttpClient client = new HttpClient())
                {
                    client.Timeout = TimeSpan.FromMilliseconds(timeout);
                    HttpResponseMessage res = client.GetAsync(url).GetAwaiter().GetResult();
                    if (!res.IsSuccessStatusCode) return null;
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    doc.LoadXml(res.Content.ReadAsStringAsync().GetAwaiter().GetResult());
                    return doc;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
