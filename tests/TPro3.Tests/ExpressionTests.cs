/*
 * Checks how typed request objects turn C# lambda expressions into the attribute and element text
 * sent to the service. Each test builds a Read, Condition, RefField or Trigger from expressions.
 * It then reads a property directly, or wraps the object in a Request and takes its single content
 * element through XSerializerOf. The expected strings show the rules: member names are lowercased,
 * captured variables are evaluated, and shapes that are not supported throw NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using TPro3API;
using TPro3API.Functions;
using TPro3API.Objects;
using TPro3API.Objects.Definition;
using TPro3API.Objects.Payments;
using Xunit;

namespace TPro3.Tests
{
    public class ExpressionTests
    {
        [Fact]
        public void TypedReadWritesItsAttributesFromItsExpressions()
        {
            // Captured locals are used to show that the query evaluates them: wanted becomes 'C1',
            // and names.Contains becomes an IN list.
            var wanted = "C1";
            var names = new List<string> { "C2", "C3" };
            var read = new Read<Customer>
            {
                RefName = "customers",
                FieldsExpression = c => new object[] { c.Name, c.DisplayName },
                QueryExpression = c => (c.Name == wanted || names.Contains(c.Name)) && c.DisplayName != "x",
                OrderBy = "name"
            };
            read.Gateways.Add("demo");
            read.Gateways.Add("other");

            var element = XSerializerOf(read);
            Assert.Equal("read", element.Name.LocalName);
            // The object attribute is the lowercased type name, and fields joins the lowercased
            // members the array selects.
            Assert.Equal("customer", (string)element.Attribute("object"));
            Assert.Equal("name,displayname", (string)element.Attribute("fields"));
            Assert.Equal("((name = 'C1' OR (name IN ('C2','C3'))) AND displayname != 'x')", (string)element.Attribute("query"));
            Assert.Equal("demo,other", (string)element.Attribute("gateway"));
            Assert.Equal("name", (string)element.Attribute("orderby"));

            var accounts = new Read<StoredAccount>
            {
                FieldsExpression = s => new object[] { s.Name },
                QueryExpression = s => s.Type == StoredAccountType.CreditCard && s.IsDefault
            };
            var accountsElement = XSerializerOf(accounts);
            Assert.Equal("storedaccount", (string)accountsElement.Attribute("object"));
            // The enum value is written by its display text under type.name, and the bool is
            // written as 'True'.
            Assert.Equal("(type.name = 'Credit Card' AND isdefault = 'True')", (string)accountsElement.Attribute("query"));
            // With no gateways added, no gateway attribute is written.
            Assert.Null(accountsElement.Attribute("gateway"));
        }

        [Fact]
        public void QueryValuesAreWrittenAsTheServiceReadsThem()
        {
            string none = null;
            var minimum = 12.5m;
            var names = new List<string> { "C2" };
            // The current culture is switched to one that uses a comma as decimal separator, so
            // the dots expected below show that numbers do not follow the culture. The finally
            // block restores the culture.
            var culture = CultureInfo.CurrentCulture;
            var comma = (CultureInfo)CultureInfo.InvariantCulture.Clone();
            comma.NumberFormat.NumberDecimalSeparator = ",";
            CultureInfo.CurrentCulture = comma;
            try
            {
                // A quote inside a value is doubled.
                Assert.Equal("name = 'O''Hara'", Query<Customer>(c => c.Name == "O'Hara"));
                // Null becomes an empty string, whether it is written as a literal or comes
                // through a variable.
                Assert.Equal("displayname = ''", Query<Customer>(c => c.DisplayName == null));
                Assert.Equal("name = ''", Query<Customer>(c => c.Name == none));
                // A decimal constant is written bare, while the same kind of value read from a
                // captured variable is quoted.
                Assert.Equal("amount > 12.5", Query<Transaction>(t => t.Amount > 12.5m));
                Assert.Equal("amount >= '12.5'", Query<Transaction>(t => t.Amount >= minimum));
                // A negated Contains is refused.
                Assert.Throws<NotSupportedException>(() => Query<Customer>(c => !names.Contains(c.Name)));
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }

        static string Query<T>(Expression<Func<T, bool>> expression) where T : RefObject
        {
            return new Read<T> { QueryExpression = expression }.Query;
        }

        [Fact]
        public void ConditionFromAnExpressionComparesTheStatusOfAnEarlierObject()
        {
            var customer = new Customer { RefName = "customer" };

            // Reading IsSuccessful on an object with RefName customer compares that object's
            // responsestatus placeholder with 'success'. Negation turns = into !=.
            Assert.Equal("{!customer.responsestatus!} = 'success'", new Condition(() => customer.IsSuccessful).Expression);
            Assert.Equal("{!customer.responsestatus!} != 'success'", new Condition(() => !customer.IsSuccessful).Expression);
        }

        [Fact]
        public void RefFieldNeedsTheContainersRefName()
        {
            var named = new Read<Customer> { RefName = "cust" };
            Assert.Equal("{!cust.displayname!}", named.RefField(c => c.DisplayName).Expression);

            var unnamed = new Read<Customer>();
            // Without a RefName there is no name to put in the placeholder, so RefField throws.
            Assert.Throws<NotSupportedException>(() => unnamed.RefField(c => c.DisplayName));
        }

        [Fact]
        public void TriggerWritesWhatItsExpressionsSay()
        {
            var trigger = new Trigger<Customer>
            {
                Name = "rename",
                FieldExpression = c => c.DisplayName,
                ValidationExpression = c => c.DisplayName != "x",
                FieldUpdateExpression = c => c.DisplayName == "Ann Lee",
                ActivationMethod = TriggerActivation.BeforeCreate | TriggerActivation.BeforeUpdate,
                BodyExpression = t => new Update { new Customer { Name = "C1", DisplayName = t.RefField(c => c.DisplayName) } }
            };

            var element = XSerializerOf(new Create { trigger }).Element("trigger");
            Assert.Equal("customer", (string)element.Element("tableobject"));
            Assert.Equal("displayname", (string)element.Element("fieldobject"));
            Assert.Equal("displayname != 'x'", (string)element.Element("validation"));
            // fieldupdate is written with no spaces around =, unlike the validation text.
            Assert.Equal("displayname='Ann Lee'", (string)element.Element("fieldupdate"));
            // The two activation flags combined are written as the number 5.
            Assert.Equal("5", (string)element.Element("activationmethod"));
            // The body is stored as XML text inside the element, so it is parsed again to reach
            // the placeholder.
            var body = System.Xml.Linq.XElement.Parse((string)element.Element("body"));
            // Inside the body, RefField gives a placeholder on customer, not on the trigger's
            // Name.
            Assert.Equal("{!customer.displayname!}", (string)body.Element("customer").Element("displayname"));
        }

        static System.Xml.Linq.XElement XSerializerOf(object function)
        {
            // Wraps one function in a Request's Content and returns the only element under
            // content. Single throws if serialization writes no element or more than one.
            return new Request { Content = new Content { (IFunction)function } }.Xml.Root.Element("content").Elements().Single();
        }
    }
}
