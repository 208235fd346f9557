// A stand-in for the ad service (IAdvertisementService): it answers DownloadAdvertisement and
// DownloadAdvertisementDeleted over SOAP 1.1 from the adverts file, read afresh for each call,
// and serves the media files that the adverts name, from beside that file.

using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Xml;
using System.Xml.Linq;

namespace AdsService
{
    /// <summary>
    /// One advert of the file. AdvertisementURI names its media file, beside the adverts file;
    /// the answer gives it as an address on the service's port. Published is when the service
    /// began to offer it, Withdrawn (left out or null while it runs) when it was taken back.
    /// </summary>
    public class Advert
    {
        public int AdvertisementId { get; set; }
        public string AdvertisementName { get; set; }
        public string AdvertisementURI { get; set; }
        public DateTime BeginDate { get; set; }
        public string CustomerURI { get; set; }
        public DateTime EndDate { get; set; }
        public string Type { get; set; }
        public int Weight { get; set; }
        public DateTime Published { get; set; }
        public DateTime? Withdrawn { get; set; }
    }

    public static class AdvertisementServiceHost
    {
        private const string ActionBase = "http://tempuri.org/IAdvertisementService/";
        private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private static readonly XNamespace Tempuri = "http://tempuri.org/";
        private static readonly XNamespace DataEntity = "http://schemas.datacontract.org/2004/07/DataEntity";
        private static readonly XNamespace Arrays = "http://schemas.microsoft.com/2003/10/Serialization/Arrays";

        /// <summary>
        /// Listens at http://localhost:port/ on a thread of its own: a GET of /name answers the
        /// media file of that name, any other request a SOAP call. Stop the listener returned to
        /// end it.
        /// </summary>
        public static HttpListener Start(int port, string advertsFile)
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://localhost:" + port + "/");
            listener.Start();
            Thread thread = new Thread(() => Serve(listener, port, advertsFile));
            thread.IsBackground = true;
            thread.Start();
            return listener;
        }

        private static void Serve(HttpListener listener, int port, string advertsFile)
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException || e is InvalidOperationException)
                {
                    return;
                }

                if (context.Request.HttpMethod == "GET")
                {
                    ServeMedia(context, advertsFile);
                    continue;
                }

                XElement body;
                int status = 200;
                try
                {
                    body = Answer(context.Request, port, advertsFile);
                }
                catch (Exception e)
                {
                    status = 500;
                    body = new XElement(Soap + "Fault",
                        new XElement("faultcode", "s:Client"),
                        new XElement("faultstring", e.Message));
                }
                XElement envelope = new XElement(Soap + "Envelope",
                    new XAttribute(XNamespace.Xmlns + "s", Soap.NamespaceName),
                    new XElement(Soap + "Body", body));
                byte[] bytes = new UTF8Encoding(false).GetBytes(envelope.ToString(SaveOptions.DisableFormatting));
                context.Response.StatusCode = status;
                context.Response.ContentType = "text/xml; charset=utf-8";
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        /// <summary>
        /// The bytes of the media file the path names, when an advert of the file names it and it
        /// is there; 404 otherwise.
        /// </summary>
        private static void ServeMedia(HttpListenerContext context, string advertsFile)
        {
            string name = Uri.UnescapeDataString(context.Request.Url.AbsolutePath.TrimStart('/'));
            Advert[] adverts = JsonSerializer.Deserialize<Advert[]>(File.ReadAllText(advertsFile));
            string path = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(advertsFile)), name);
            if (adverts.Any(a => a.AdvertisementURI == name) && File.Exists(path))
            {
                byte[] bytes = File.ReadAllBytes(path);
                context.Response.ContentType = "application/octet-stream";
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            }
            else
            {
                context.Response.StatusCode = 404;
            }
            context.Response.Close();
        }

        /// <summary>
        /// The adverts published since the request's lastAccessDate and not withdrawn, or the ids
        /// of those withdrawn since then, as the response element of the call.
        /// </summary>
        private static XElement Answer(HttpListenerRequest request, int port, string advertsFile)
        {
            string action = (request.Headers["SOAPAction"] ?? string.Empty).Trim('"');
            XElement call = XDocument.Load(request.InputStream).Root.Element(Soap + "Body").Elements().First();
            DateTime lastAccessDate = XmlConvert.ToDateTime(
                call.Element(Tempuri + "lastAccessDate").Value, XmlDateTimeSerializationMode.Local);
            Advert[] adverts = JsonSerializer.Deserialize<Advert[]>(File.ReadAllText(advertsFile));

            if (action == ActionBase + "DownloadAdvertisement")
            {
                return new XElement(Tempuri + "DownloadAdvertisementResponse",
                    new XElement(Tempuri + "DownloadAdvertisementResult",
                        new XAttribute(XNamespace.Xmlns + "a", DataEntity.NamespaceName),
                        adverts.Where(a => a.Published > lastAccessDate && a.Withdrawn == null).Select(a => ToElement(a, port))));
            }
            if (action == ActionBase + "DownloadAdvertisementDeleted")
            {
                return new XElement(Tempuri + "DownloadAdvertisementDeletedResponse",
                    new XElement(Tempuri + "DownloadAdvertisementDeletedResult",
                        new XAttribute(XNamespace.Xmlns + "a", Arrays.NamespaceName),
                        adverts.Where(a => a.Withdrawn > lastAccessDate).Select(a => new XElement(Arrays + "int", a.AdvertisementId))));
            }
            throw new InvalidOperationException("No operation for the action '" + action + "'.");
        }

        /// <summary>
        /// The members in the order the client's data contract reads them (by name); the media
        /// file as its address on this port.
        /// </summary>
        private static XElement ToElement(Advert advert, int port)
        {
            return new XElement(DataEntity + "Advertisement",
                new XElement(DataEntity + "AdvertisementId", advert.AdvertisementId),
                new XElement(DataEntity + "AdvertisementName", advert.AdvertisementName ?? string.Empty),
                new XElement(DataEntity + "AdvertisementURI",
                    "http://localhost:" + port + "/" + Uri.EscapeDataString(advert.AdvertisementURI ?? string.Empty)),
                new XElement(DataEntity + "BeginDate", XmlConvert.ToString(advert.BeginDate, XmlDateTimeSerializationMode.RoundtripKind)),
                new XElement(DataEntity + "CustomerURI", advert.CustomerURI ?? string.Empty),
                new XElement(DataEntity + "EndDate", XmlConvert.ToString(advert.EndDate, XmlDateTimeSerializationMode.RoundtripKind)),
                new XElement(DataEntity + "Type", advert.Type ?? "Picture"),
                new XElement(DataEntity + "Weight", advert.Weight));
        }
    }
}
