using SendPmt;
using Xunit;

namespace TPro3.Tests
{
    public class SendPmtTests
    {
        [Fact]
        public void ModeOtherThanLiveOrTestAsksForOneAndSendsNothing()
        {
            // Nothing listens for this post: a send would fail instead of answering.
            Assert.Equal("test or live?", new clsSendPmt().SendPayment("amount=1.00", " sandbox "));
        }
    }
}
