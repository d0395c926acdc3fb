using System;
using System.Net;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Linq;
using TPro3API.Authentication;
using System.Net.Http;
using System.IO;

namespace TPro3API
{
    /// <summary>
    /// Request object to request a response from the TPro3 Web Service
    /// </summary>
    public sealed class Request
    {
        /// <summary>
        /// The Root of the XML Document
        /// </summary>
        private XElement _root;

        /// <summary>
        /// The under the covers string to default to the TPro3 Web Service
        /// </summary>
        private Uri _serviceEndPoint = new Uri("https://api.tpro3.com/xml");

        /// <summary>
        /// A Debug email to get the actual Exception from the TPro3 Web Service
        /// </summary>
        [XAttribute]
        public string DebugEmail { private get; set; }

        /// <summary>
        /// Gets or sets an Authentication object to use when Sending a Request to the TPro3 Web Service
        /// </summary>
        [XElement("authentication")]
        public IAuthentication Authentication { get; set; }

        /// <summary>
        /// Gets or sets a Content Object to send a collection of XML Functions that the TPro3 Web Service
        /// can parse and respond to
        /// </summary>
        [XElement]
        public Content Content { get; set; }

        /// <summary>
        /// The XML Document based on the passed in Authentication and Content objects
        /// </summary>
        [XIgnore]
        public XDocument Xml
        { get { return new XDocument(new XDeclaration("1.0", "utf-8", "yes"), _root ?? (_root = XSerializer.Serialize(this))); } }

        /// <summary>
        /// Gets or Sets a boolean value determining if this request should go to the
        /// TPro3 Web Service test url
        /// </summary>
        [XIgnore]
        public bool UseTestUri
        {
            // This property is set-only. False switches back to the live endpoint, and the
            // endpoint is read at send time.
            set { _serviceEndPoint = new Uri(value ? "https://apitest.tpro3.com/xml" : "https://api.tpro3.com/xml"); }
        }

        /// <summary>
        /// Initializes a Request
        /// </summary>
        public Request()
        {
            // Defaults to a User authentication and an empty Content, so functions can be added
            // straight away.
            Authentication = new User();
            Content = new Content();
        }

        /// <summary>
        /// Makes a Synchronous call to the TPro3 Web Service with the Request
        /// </summary>
        /// <returns>Returns a Response from the TPro3 Web Service</returns>
        [Obsolete("Use ITPro3Service.SendRequest(Request request)")]
        public Response Send()
        {
            // Xml caches the serialized root on first read. Changes made to Authentication or
            // Content afterwards are not sent.
            var postBytes = Encoding.UTF8.GetBytes(Xml.ToString());

            var req = (HttpWebRequest)WebRequest.Create(_serviceEndPoint);
            req.Method = "POST";
            // The XML is sent as the raw body under this content type.
            req.ContentType = "application/x-www-form-urlencoded";

            try
            {
                // The portable HttpWebRequest offers only Begin/End calls. The event turns each of
                // them into a blocking wait on the calling thread.
                var reset = new AutoResetEvent(false);
                var t = req.BeginGetRequestStream(r => reset.Set(), null);
                reset.WaitOne();
                using (var stream = req.EndGetRequestStream(t))
                    stream.Write(postBytes, 0, postBytes.Length);

                // A fresh event is used for the response wait, so the earlier signal cannot
                // release it.
                reset = new AutoResetEvent(false);
                t = req.BeginGetResponse(r => reset.Set(), null);
                reset.WaitOne();
                using (var response = (HttpWebResponse)req.EndGetResponse(t))
                {
                    // A completed response with any status other than 200 becomes code "999.999".
                    if (response.StatusCode != HttpStatusCode.OK)
                        return new Response("999.999", "Server Responded with: " + response.StatusDescription);


                    return Response.Deserialize(response.GetResponseStream());
                }
            }
            catch (Exception ex)
            {
                // Any exception, including errors raised by EndGetResponse, becomes code
                // "001.101".
                return new Response("001.101", "Unknown Exception: " + ex.Message);
            }
        }

        /// <summary>
        /// Makes an Asynchronous call to the TPro3 Web Service with the Request
        /// </summary>
        /// <returns>Returns a Task of the Response from the TPro3 Web Service</returns>
        [Obsolete("Use ITPro3Service.SendRequestAsync(Request request)")]
        public async Task<Response> SendAsync()
        {
            Response response;
            try
            {
                using (var client = new HttpClient())
                {
                    // One HttpClient is created and disposed per call.
                    var res = await client.PostAsync(_serviceEndPoint, new StringContent(Xml.ToString(), Encoding.UTF8, "application/x-www-form-urlencoded"));

                    if (res.IsSuccessStatusCode)
                    {
                        // Deserialization runs on a pool thread, so the parse does not occupy the
                        // caller's context.
                        response = await Task.Run(async () =>
                        {
                            
                            var stream = await res.Content.ReadAsStreamAsync();
                            return Response.Deserialize(stream);
                        });

                    }
                    else
                        response = new Response("001.101", "Failed to call TPro3 web service");
                }
            }
            catch (TaskCanceledException)
            {
                // HttpClient signals a timeout as TaskCanceledException, which is reported here as
                // code "001.102".
                response = new Response("001.102", "No Response from TPro3 web service. Please check to see if you are still connected to the internet");
            }
            catch (Exception e)
            {
                // Other failures become code "001.100". A non-success status becomes "001.101"
                // instead.
                response = new Response("001.100", "Unknown Exception: " + e.Message);
            }
            return response;
        }
    }
}
