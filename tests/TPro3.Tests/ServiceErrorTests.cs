/*
 * Checks how TPro3Service turns transport failures into local error codes, using FailingClient in
 * place of a real IWebClient. The asynchronous test swaps the Post delegate before each call. A
 * 500 reply gives 001.101, cancellation gives 001.102, and any other exception gives 001.100 with
 * its message, also written into the response XML. The synchronous test points Create at a local
 * socket server that answers 202 and expects 999.999. It then points at a port with no listener
 * and expects 001.101, and checks that answered connections do not stay open.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading;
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

            /// <summary>
            /// Ignores the endpoint the service passes, so SyncTarget must be set before any
            /// synchronous send.
            /// </summary>
            public HttpWebRequest Create(Uri endpoint)
            {
                return (HttpWebRequest)WebRequest.Create(SyncTarget);
            }

            public Task<HttpResponseMessage> PostAsync(Uri endpoint, HttpContent content)
            {
                return Post();
            }
        }

        /// <summary>
        /// Answers each request on the connection with 202 and a body, until the client shuts it.
        /// </summary>
        static void AnswerAccepted(Socket socket)
        {
            var buffer = new byte[65536];
            var received = "";
            try
            {
                int count;
                while ((count = socket.Receive(buffer)) > 0)
                {
                    received += Encoding.ASCII.GetString(buffer, 0, count);
                    // A reply goes out only once the closing request tag has arrived, so a body
                    // split over several receives gets exactly one answer.
                    if (!received.Contains("</request>")) continue;
                    // Cleared so that the next request on the same connection is matched on its
                    // own.
                    received = "";
                    // Content-Length 8 covers exactly the bytes of accepted, which lets the client
                    // find the end of the reply and keep the connection.
                    socket.Send(Encoding.ASCII.GetBytes("HTTP/1.1 202 Accepted\r\nContent-Length: 8\r\n\r\naccepted"));
                }
            }
            catch (SocketException) { }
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
            Assert.Equal("001.100", (string)response.Xml.Root.Element("authentication").Element("errors").Element("error").Element("number"));
        }

        [Fact]
        public void SynchronousFailuresBecomeLocalErrorCodes()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            var client = new FailingClient { SyncTarget = new Uri("http://127.0.0.1:" + port + "/xml") };
            var service = new TPro3Service(client);

            // A reply other than 200 is not read, but it is closed, so the first call's connection
            // is free again, reused or shut, once the second call has ended.
            int open = 0;
            Task.Run(() =>
            {
                while (true)
                {
                    Socket socket;
                    // AcceptSocket throws once the listener is stopped, which ends this loop.
                    try { socket = listener.AcceptSocket(); } catch (Exception) { return; }
                    // open counts the connections whose handler is still running. A handler ends
                    // when the client shuts its connection.
                    Interlocked.Increment(ref open);
                    Task.Run(() => { AnswerAccepted(socket); Interlocked.Decrement(ref open); });
                }
            });
            Assert.Equal("999.999", Assert.Single(service.SendRequest(AnyRead()).Errors).Number);
            Assert.Equal("999.999", Assert.Single(service.SendRequest(new Request { Content = new Content { AnyRead() } }).Errors).Number);
            // Waits at most 50 × 100 ms, five seconds in all, for the count to fall to one or
            // less.
            for (int i = 0; i < 50 && open > 1; i++) { Thread.Sleep(100); }
            Assert.InRange(open, 0, 1);
            listener.Stop();

            // Nothing listening.
            var closed = new TcpListener(IPAddress.Loopback, 0);
            closed.Start();
            // The port was free a moment ago and is released again, so the connection is refused.
            client.SyncTarget = new Uri("http://127.0.0.1:" + ((IPEndPoint)closed.LocalEndpoint).Port + "/xml");
            closed.Stop();
            Assert.Equal("001.101", Assert.Single(service.SendRequest(AnyRead()).Errors).Number);
        }
    }
}
