/*
 * Loads a fixed reply document with Response.Load and checks the typed results. These are the
 * session and overall status from authentication, one entry per content child, and lookup by
 * refname. They also include Transaction and Customer items with parsed values, and an element the
 * test expects as Generic. A second test writes a Generic from that reply back into a new Request.
 * A third checks that a failed login yields its errors and nothing else.
 */
using System.Linq;
using System.Xml.Linq;
using TPro3API;
using TPro3API.Functions;
using TPro3API.Objects;
using TPro3API.Objects.Payments;
using Xunit;

namespace TPro3.Tests
{
    public class ResponseTests
    {
        /// <summary>
        /// Holds three functions: a successful read with a transaction and a customnote, an update
        /// that failed with one error, and an if that ran a create.
        /// </summary>
        const string Reply = @"<response>
  <authentication responsestatus='success'><sessionid>s-1</sessionid></authentication>
  <content>
    <read refname='transactionread' responsestatus='success'>
      <transaction refname='t1' responsestatus='success'>
        <id>5d9b24a7-f9f9-4ac8-a7e9-136843d0b870</id><amount>12.50</amount><account>test-cc</account>
        <transactiontype>Sale</transactiontype><transactionstate>Captured</transactionstate><isapproved>true</isapproved>
        <createon>2026-12-01T10:00:00</createon>
      </transaction>
      <customnote><text>hello</text><customer.id>0c0b1a7e-2f43-4d7b-9a55-33b0f1f6a001</customer.id></customnote>
    </read>
    <update responsestatus='failure'>
      <customer refname='customer' responsestatus='failure'>
        <errors><error><number>100.200</number><description>Customer not found</description></error></errors>
      </customer>
    </update>
    <if responsestatus='success'>
      <create responsestatus='success'><customer refname='customer' responsestatus='success'><name>C1</name></customer></create>
    </if>
  </content>
</response>";

        [Fact]
        public void ReplyIsReadIntoTypedResultsFoundByRefName()
        {
            IResponse response = Response.Load(XDocument.Parse(Reply));

            // The response counts as successful even though its update failed.
            Assert.True(response.IsSuccessful);
            Assert.Equal("s-1", response.SessionId);
            Assert.Equal(3, response.Content.Count);
            // The indexer matches a function's refname. The update and the if carry none, so they
            // are reached by position in Content.
            var read = response["transactionread"];
            Assert.IsType<Response.Read>(read);
            var transaction = read.Items.OfType<Transaction>().Single();
            Assert.True(transaction.IsSuccessful);
            Assert.Equal(12.50m, (decimal)transaction.Amount);
            Assert.Equal("5d9b24a7-f9f9-4ac8-a7e9-136843d0b870", transaction.ID.ToString());
            Assert.Equal("test-cc", transaction.Account.ToString());
            Assert.Equal(TransactionType.Sale, transaction.Type);
            Assert.Equal(TransactionState.Captured, transaction.State);
            Assert.True(transaction.IsApproved);
            // customnote is expected to load as Generic, with its fields read by element name.
            var note = read.Items.OfType<Generic>().Single();
            Assert.Equal("hello", note.GetFieldValue<string>("text"));

            var update = response.Content[1];
            Assert.IsType<Response.Update>(update);
            Assert.False(update.IsSuccessful);
            var error = Assert.Single(update.Errors);
            Assert.Equal("100.200", error.Number);
            Assert.Equal("Customer not found", error.Description);

            // The if comes back as a Condition whose Items hold the create function, and that
            // function's own Items hold the customer.
            var condition = Assert.IsType<Response.Condition>(response.Content[2]);
            var create = Assert.IsType<Response.Create>(Assert.Single(condition.Items));
            Assert.True(create.IsSuccessful);
            Assert.Equal("C1", Assert.IsType<Customer>(Assert.Single(create.Items)).ToString());
        }

        [Fact]
        public void GenericObjectFromAReplyGivesItsRelationshipIdAndIsWrittenBackWithAnEmptyField()
        {
            var note = Response.Load(XDocument.Parse(Reply))["transactionread"].Items.OfType<Generic>().Single();

            // The customer.id element is reached as the relationship field customer.
            Assert.Equal("0c0b1a7e-2f43-4d7b-9a55-33b0f1f6a001", note.GetRelationshipField("customer"));

            // A field set to null is expected to be written as an empty element, while the
            // untouched customer.id is written back as read.
            note.SetFieldValue<string>(null, "text");
            var written = new Request { Content = new Content { new Update { note } } }.Xml.Root.Element("content").Element("update").Element("customnote");
            Assert.Equal("", (string)written.Element("text"));
            Assert.Equal("0c0b1a7e-2f43-4d7b-9a55-33b0f1f6a001", (string)written.Element("customer.id"));
        }

        [Fact]
        public void FailedLoginCarriesItsErrorsAndNoResults()
        {
            var response = Response.Load(XDocument.Parse(
                "<response><authentication responsestatus='failure'><errors><error><number>001.001</number><description>Invalid login</description></error></errors></authentication></response>"));

            Assert.False(response.IsSuccessful);
            Assert.Equal("Invalid login", Assert.Single(response.Errors).Description);
            Assert.Empty(response.Content);
            // The indexer gives null for a refname that no function carries.
            Assert.Null(response["anything"]);
        }
    }
}
