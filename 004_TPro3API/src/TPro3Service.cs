/*
 * Sends one or more functions to the remote XML service and returns the reply as a Response.
 * BuildRequest wraps the functions with the current Authentication and ContinueOnFailure values
 * into a Request and records its XML in Xml. That XML text is then posted as UTF-8 to the
 * production or test endpoint that UseTestUri chooses. The synchronous path drives
 * HttpWebRequest's Begin/End calls and blocks on an AutoResetEvent, while the async path uses the
 * injected client's PostAsync. Replies are parsed by DeserializeStream, and exceptions and bad
 * statuses are not rethrown but turned into Response objects that carry an error number and a
 * message.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Xml.Linq;
using System.Text;

using System.Threading.Tasks;
using System.Net.Http;
using TPro3API.Functions;
using TPro3API.Authentication;

namespace TPro3API
{
	public class TPro3Service
		: ITPro3Service
	{
		internal const string ProdUrl = "https://api.service.example/xml";
		internal const string UatUrl  = "https://apitest.service.example/xml";

		/// <summary>
		/// Starts on the production endpoint; UseTestUri has only a setter and replaces this Uri,
		/// so it affects every later call.
		/// </summary>
		Uri _serviceEndPoint = new Uri(ProdUrl);

		public bool UseTestUri
		{
			set 
			{
				_serviceEndPoint = new Uri(value ? TPro3Service.UatUrl : TPro3Service.ProdUrl);
			}
		}

        /// <summary>
        /// Authentication and ContinueOnFailure are read only when a request is built, so a change
        /// takes effect on the next send.
        /// </summary>
        public IAuthentication Authentication { get; set; }

        public bool ContinueOnFailure { get; set; }

        public string DebugEmail { get; set; }

        /// <summary>
        /// Set to the last request built and replaced on every call, even when the send later
        /// fails.
        /// </summary>
        public XDocument Xml { get; private set; }

        public IResponse SendRequest(params IFunction[] functions)
        {
            // BuildRequest runs before the try block, so an exception thrown while building the
            // request reaches the caller instead of becoming an error Response.
            Request request = BuildRequest(functions);
            byte[] byteArray = Encoding.UTF8.GetBytes(request.Xml.ToString());

            HttpWebRequest webRequest = _client.Create(_serviceEndPoint);

            webRequest.Method = "POST";
            webRequest.ContentType = "application/x-www-form-urlencoded";

            try
            {
                // The callback only signals the event, and WaitOne blocks this thread until the
                // request stream is ready; EndGetRequestStream then returns it or rethrows any
                // failure, which the catch below handles.
                var reset = new AutoResetEvent(false);
                var result = webRequest.BeginGetRequestStream((r) => { reset.Set(); }, null);
                reset.WaitOne();

                using (Stream stream = webRequest.EndGetRequestStream(result))
                {
                    stream.Write(byteArray, 0, byteArray.Length);
                }

                // A new event is used for the response phase so that the earlier signal cannot
                // release the wait too early.
                reset = new AutoResetEvent(false);
                result = webRequest.BeginGetResponse((r) => { reset.Set(); }, null);

                reset.WaitOne();
                using (var httpWebResponse = (HttpWebResponse)webRequest.EndGetResponse(result))
                {
                    // Error statuses such as 404 are usually raised by EndGetResponse as a
                    // WebException and land in the catch; this branch handles other statuses that
                    // are not 200.
                    if (httpWebResponse.StatusCode != HttpStatusCode.OK)
                    {
                        return new Response("999.999", "Server Responded with: " + httpWebResponse.StatusDescription);
                    }


                    // The body is parsed while the response is still open, and the using statement
                    // disposes it only after parsing.
                    return DeserializeStream(httpWebResponse.GetResponseStream());
                }

            }
            catch (Exception ex)
            {
                // Any failure in the send or in parsing, including a malformed reply body, becomes
                // a Response carrying the exception message.
                return new Response("001.101", "Unknown Exception: " + ex.Message);
            }
        }

		public async Task<IResponse> SendRequestAsync(params IFunction[] functions)
		{
            
			try
			{
				// PostAsync is awaited, so the calling thread is not blocked; the body is the
				// request XML encoded as UTF-8.
				var response = await _client.PostAsync(_serviceEndPoint, new StringContent(BuildRequest(functions).Xml.ToString(), Encoding.UTF8, "application/x-www-form-urlencoded"));
				// A non-success status gives a fixed message; on success the stream is read and
				// parsed inside Task.Run on the thread pool.
				return (response.IsSuccessStatusCode) ? await Task.Run(async () => { return DeserializeStream(await response.Content.ReadAsStreamAsync()); }) : new Response("001.101", "Failed to call TPro3 web service");
			}
			catch (TaskCanceledException)
			{
				return new Response("001.102", "No Response from the TPro3 web service. Please check to see if you are still connected to the internet");
			}
			catch (Exception ex)
			{
				return new Response("001.100", "Unknown Exception: " + ex.Message);
			} 
		}

		[Obsolete("Will be removed in a later release. Use TPro3Service.SendRequest(params IFunction[] functions")]
        public IResponse SendRequest(Request request)
        {
            byte[] byteArray = Encoding.UTF8.GetBytes(request.Xml.ToString());

            HttpWebRequest webRequest = _client.Create(_serviceEndPoint);

            webRequest.Method = "POST";
            webRequest.ContentType = "application/x-www-form-urlencoded";

            try
            {
                var reset = new AutoResetEvent(false);
                var result = webRequest.BeginGetRequestStream((r) => { reset.Set(); }, null);
                reset.WaitOne();

                using (Stream stream = webRequest.EndGetRequestStream(result))
                {
                    stream.Write(byteArray, 0, byteArray.Length);
                }

                reset = new AutoResetEvent(false);
                result = webRequest.BeginGetResponse((r) => { reset.Set(); }, null);

                reset.WaitOne();
                using (var httpWebResponse = (HttpWebResponse)webRequest.EndGetResponse(result))
                {
                    if (httpWebResponse.StatusCode != HttpStatusCode.OK)
                    {
                        return new Response("999.999", "Server Responded with: " + httpWebResponse.StatusDescription);
                    }


                    return DeserializeStream(httpWebResponse.GetResponseStream());
                }

            }
            catch (Exception ex)
            {
                return new Response("001.101", "Unknown Exception: " + ex.Message);
            }
        }

		[Obsolete("Will be removed in a later release. Use TPro3Service.SendRequestAsync(params IFunction[] functions")]
		public async Task<IResponse> SendRequestAsync(Request request)
		{
			try
			{
				var response = await _client.PostAsync(_serviceEndPoint, new StringContent(request.Xml.ToString(), Encoding.UTF8, "application/x-www-form-urlencoded"));
				return (response.IsSuccessStatusCode) ? await Task.Run(async () => { return DeserializeStream(await response.Content.ReadAsStreamAsync()); }) : new Response("001.101", "Failed to call TPro3 web service");
			}
			catch (TaskCanceledException)
			{
				return new Response("001.102", "No Response from the TPro3 web service. Please check to see if you are still connected to the internet");
			}
			catch (Exception ex)
			{
				return new Response("001.100", "Unknown Exception: " + ex.Message);
			} 
		}

        /// <summary>
        /// Takes the same steps as Response.Deserialize: it parses the stream, maps the root
        /// "response" element and attaches the whole document.
        /// </summary>
        private Response DeserializeStream(Stream s)
        {
            var xml = XDocument.Load(s);
            var response = XSerializer.Deserialize<Response>(xml.Element("response"));
            response.Xml = xml;
           
                return response;
            
        }

        /// <summary>
        /// The functions are copied into a new list in the order given, which is the order in which
        /// they appear in the request.
        /// </summary>
        private Request BuildRequest(params IFunction[] functions)
        {
            Request request = new Request()
            {
                Authentication = Authentication,
                Content = new Content()
                {
                    ContinueOnFailure = this.ContinueOnFailure,
                    Functions = functions.ToList()
                }
            };

            this.Xml = request.Xml;

            return request;
        }

        /// <summary>
        /// The public constructor uses the default WebClient; the internal one lets any other
        /// IWebClient be supplied.
        /// </summary>
        public TPro3Service()
            : this(new WebClient())
        { }

        readonly IWebClient _client;
        internal TPro3Service(IWebClient client)
        {
            _client = client;
        }
    }
}
