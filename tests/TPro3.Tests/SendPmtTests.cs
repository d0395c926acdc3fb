using System.Net;
using System.Net.Sockets;
using SendPmt;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TPro3.Tests
{
    /// <summary>
    /// SendPmt against the gateway stand-in, reached through the proxy that build-and-test.sh
    /// starts for the test run.
    /// </summary>
    public class SendPmtTests
    {
        [Fact]
        public void ModeOtherThanLiveOrTestAsksForOneAndSendsNothing()
        {
            // Nothing listens for this post: a send would fail instead of answering.
            Assert.Equal("test or live?", new clsSendPmt().SendPayment("amount=1.00", " sandbox "));
        }

        [Theory]
        [InlineData("test", "/cgi-bin/posttest.pl (test)")]
        [InlineData(" LIVE ", "/cgi-bin/postAuth.pl (live)")]
        public void PairsArriveEncodedAndTrimmedAtTheModesAddress(string mode, string address)
        {
            var reply = new clsSendPmt().SendPayment(" amount = 10.00 \r\nname=Zoë & Co\nmemo= a+b=c \nnote", mode);

            // The line with two '=' goes unencoded, so its '+' arrives as a space; the trailing '&'
            // arrives as an empty last piece.
            Assert.Equal("posted to https://www.paymentsgateway.net" + address + "\namount=10.00\nname=Zoë & Co\nmemo= a b=c \nnote\n\n", reply);
        }

        [Fact]
        public void PostThatCannotBeSentRaisesSendPmtException()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var closed = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var proxy = WebRequest.DefaultWebProxy;
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + closed);
            try
            {
                var e = Assert.Throws<SendPmtException>(() => new clsSendPmt().SendPayment("amount=1.00", "test"));
                Assert.Equal("stream error!", e.Message);
            }
            finally
            {
                WebRequest.DefaultWebProxy = proxy;
            }
        }
    }
}
