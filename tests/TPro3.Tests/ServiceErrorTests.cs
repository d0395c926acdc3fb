using System;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using TPro3API;
using TPro3API.Functions;
using Xunit;

namespace TPro3.Tests
{
    public class ServiceErrorTests
    {
        /// <summary>
        /// Sends the synchronous path to a local address and answers the asynchronous one as told.
        /// </summary>
        class FailingClient : IWebClient
        {
            public Uri SyncTarget;
            public Func<Task<HttpResponseMessage>> Post;

            public HttpWebRequest Create(Uri endpoint)
            {
                var request = (HttpWebRequest)WebRequest.Create(SyncTarget);
                request.Proxy = null;
                return request;
            }

            public Task<HttpResponseMessage> PostAsync(Uri endpoint, HttpContent content)
            {
                return Post();
            }
        }

        static Read AnyRead() { return new Read { Object = "customer", Fields = "name" }; }

        [Fact]
        public async Task AsynchronousFailuresBecomeLocalErrorCodes()
        {
            var client = new FailingClient();
            var service = new TPro3Service(client);

            client.Post = () => Task.FromResult(new HttpResponseMessage(HttpStatusCode.InternalServerError));
            Assert.Equal("001.101", Assert.Single((await service.SendRequestAsync(AnyRead())).Errors).Number);

            client.Post = () => Task.FromException<HttpResponseMessage>(new TaskCanceledException());
            Assert.Equal("001.102", Assert.Single((await service.SendRequestAsync(AnyRead())).Errors).Number);

            client.Post = () => Task.FromException<HttpResponseMessage>(new HttpRequestException("refused"));
            var response = await service.SendRequestAsync(AnyRead());
            Assert.False(response.IsSuccessful);
            Assert.Equal("001.100: Unknown Exception: refused", Assert.Single(response.Errors).ToString());
            Assert.Equal("001.100", (string)response.Xml.Root.Element("errors").Element("error").Element("number"));
        }

        [Fact]
        public void SynchronousFailuresBecomeLocalErrorCodes()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            var client = new FailingClient { SyncTarget = new Uri("http://127.0.0.1:" + port + "/xml") };
            var service = new TPro3Service(client);

            // A reply other than 200 is not read.
            var answer = Task.Run(() =>
            {
                using (var socket = listener.AcceptSocket())
                {
                    socket.Receive(new byte[65536]);
                    socket.Send(Encoding.ASCII.GetBytes("HTTP/1.1 202 Accepted\r\nContent-Length: 0\r\nConnection: close\r\n\r\n"));
                }
            });
            Assert.Equal("999.999", Assert.Single(service.SendRequest(AnyRead()).Errors).Number);
            answer.Wait();

            // Nothing listening.
            listener.Stop();
            Assert.Equal("001.101", Assert.Single(service.SendRequest(AnyRead()).Errors).Number);
        }
    }
}
