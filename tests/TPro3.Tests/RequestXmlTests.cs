/*
 * Builds one request from a login and five functions, reads its XML back from request.Xml and
 * checks the element names and values it expects. The login goes under authentication/user, and
 * the ContinueOnFailure flag becomes an attribute on content. The functions appear in the order
 * they were added, with the condition written as an if element that holds its own create. An
 * object referred to by another (the contact's and invoice's customer, the transaction's account
 * and invoice) is expected as that object's name, not as a nested element.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using TPro3API;
using TPro3API.Functions;
using TPro3API.Objects;
using TPro3API.Objects.Payments;
using TPro3API.Objects.SalesDocuments;
using Xunit;
using Login = TPro3API.Authentication.User;

namespace TPro3.Tests
{
    public class RequestXmlTests
    {
        [Fact]
        public void ContentOfTheTPro3ApiProgramIsWrittenAsTheServiceReadsIt()
        {
            var cust = new Customer { RefName = "customer", DisplayName = "Ann Lee", Name = "C0000000042" };
            // CompanyName is an empty string, and the test expects an empty companyname element
            // rather than no element.
            var cont = new Contact { RefName = "contact", Customer = cust, Type = ContactType.Billing, Name = "B_C0000000042", CompanyName = "" };
            var sinv = new SalesDocument { RefName = "invoice", Type = new SalesDocumentType { Name = "Sales Invoice" }, Customer = cust, Name = "INV1" };
            sinv.LineItems.Add(new LineItem { ItemName = "MD001", Price = 12.5m, Quantity = 1 });
            // No Contact is set, so the transaction is expected to have no contact element at all.
            // The invoice it points to is written as its Name, INV1.
            var transaction = new Transaction { RefName = "auth", Account = new Account { Name = "test-cc" }, Type = TransactionType.Sale, Amount = 12.5m, SalesDocument = sinv };

            var update = new Update { cust };
            // The condition text is expected verbatim in the if element's condition attribute,
            // with its placeholder written as given.
            var ifFailed = new Condition("{!customer.responsestatus!} != 'success'") { new Create { cust } };
            var request = new Request
            {
                Authentication = new Login { Gateway = "demo", EmailAddress = "a@b.c", Password = "pw", Application = "app", Version = "1.0" },
                Content = new Content { ContinueOnFailure = true }
            };
            request.Content.Add(update);
            request.Content.Add(ifFailed);
            request.Content.Add(new Create { cont });
            request.Content.Add(new Create { sinv });
            request.Content.Add(new Create { transaction });

            var root = request.Xml.Root;
            var user = root.Element("authentication").Element("user");
            Assert.Equal("pw", (string)user.Element("password"));
            Assert.Equal("app", (string)user.Element("application"));
            var content = root.Element("content");
            Assert.Equal("true", (string)content.Attribute("continueonfailure"));
            var functions = content.Elements().ToList();
            // The five children come in add order. The Condition is written as if, and its nested
            // Create stays inside it rather than at this level.
            Assert.Equal(new[] { "update", "if", "create", "create", "create" }, functions.Select(f => f.Name.LocalName));
            Assert.Equal("C0000000042", (string)functions[0].Element("customer").Element("name"));
            Assert.Equal("customer", (string)functions[0].Element("customer").Attribute("refname"));
            Assert.Equal("{!customer.responsestatus!} != 'success'", (string)functions[1].Attribute("condition"));
            Assert.Equal("Ann Lee", (string)functions[1].Element("create").Element("customer").Element("displayname"));
            var contact = functions[2].Element("contact");
            Assert.Equal("C0000000042", (string)contact.Element("customer"));
            Assert.Equal("Billing", (string)contact.Element("contacttype"));
            Assert.Equal("", (string)contact.Element("companyname"));
            var invoice = functions[3].Element("salesdocument");
            Assert.Equal("Sales Invoice", (string)invoice.Element("salesdocumenttype"));
            var line = invoice.Element("lineitems").Element("lineitem");
            // The decimal 12.5m is expected as 12.5 and the quantity 1 as 1, with no trailing
            // zeros added.
            Assert.Equal("12.5", (string)line.Element("price"));
            Assert.Equal("1", (string)line.Element("quantity"));
            var charge = functions[4].Element("transaction");
            Assert.Equal("test-cc", (string)charge.Element("account"));
            Assert.Equal("Sale", (string)charge.Element("transactiontype"));
            Assert.Equal("INV1", (string)charge.Element("salesdocument"));
            Assert.Null(charge.Element("contact"));
        }
    }
}
