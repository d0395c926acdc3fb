/*
 * Runs the library end to end against the TPro3 service reached through the test run's proxy. Each
 * test makes fresh names with Unique, so records left by earlier runs do not match. Count reads
 * back by name to check what the service actually stored. The cases cover a rejected login,
 * stopping at the first failed function, a create run by a condition, a read query with ordering,
 * and an asynchronous typed read.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using TPro3API;
using TPro3API.Functions;
using TPro3API.Objects;
using Xunit;
using Login = TPro3API.Authentication.User;

namespace TPro3.Tests
{
    /// <summary>
    /// The library against the TPro3 stand-in, reached through the proxy that build-and-test.sh
    /// starts for the test run (HTTPS_PROXY and SSL_CERT_FILE).
    /// </summary>
    public class StandInTests
    {
        /// <summary>
        /// Builds a new service on each call with fixed demo credentials. The password and
        /// continueOnFailure can be overridden for the failure cases.
        /// </summary>
        static TPro3Service Service(string password = "demo-password", bool continueOnFailure = true)
        {
            return new TPro3Service
            {
                Authentication = new Login { Application = "tests", Gateway = "demo", EmailAddress = "demo@contoso.example", Password = password, Version = "1.0" },
                ContinueOnFailure = continueOnFailure
            };
        }

        /// <summary>
        /// T plus the first 12 of the 32 hex digits of a new GUID, giving a 13-character name with
        /// no quote in it.
        /// </summary>
        static string Unique() { return "T" + Guid.NewGuid().ToString("N").Substring(0, 12); }

        static int Count(string name)
        {
            // The name is placed between single quotes as it is; names from Unique contain no
            // quote character.
            var response = Service().SendRequest(new Read { RefName = "r", Object = "customer", Fields = "name", Query = "name = '" + name + "'" });
            Assert.True(response.IsSuccessful);
            return response["r"].Items.Count;
        }

        [Fact]
        public void FailedLoginRunsNothing()
        {
            var name = Unique();
            var response = Service("wrong").SendRequest(new Create { new Customer { Name = name } });

            Assert.False(response.IsSuccessful);
            // This is the service's own login error, unlike the library's local 001 codes. Count
            // then shows the create never ran.
            Assert.Equal("100.001", Assert.Single(response.Errors).Number);
            Assert.Empty(response.Content);
            Assert.Equal(0, Count(name));
        }

        [Fact]
        public void WithoutContinueOnFailureTheFirstFailedFunctionEndsTheRequest()
        {
            var created = Unique();
            var response = Service(continueOnFailure: false).SendRequest(
                new Update { new Customer { Name = Unique() } },
                new Create { new Customer { Name = created } });

            // Overall success follows the login, while the single Content entry is the failed
            // update. The create after it gets no entry, and Count finds no record.
            Assert.True(response.IsSuccessful);
            Assert.False(Assert.Single(response.Content).IsSuccessful);
            Assert.Equal(0, Count(created));
        }

        [Fact]
        public void UpdateOfAMissingCustomerIsFollowedByTheCreateInItsCondition()
        {
            var customer = new Customer { RefName = "customer", Name = Unique(), DisplayName = "New Customer" };
            // This Condition takes a lambda over the customer's IsSuccessful instead of a
            // condition string. The same customer, with refname customer, is both updated and
            // created.
            var response = Service().SendRequest(new Update { customer }, new Condition(() => !customer.IsSuccessful) { new Create { customer } });

            Assert.False(response.Content[0].IsSuccessful);
            var create = Assert.IsType<Response.Create>(Assert.Single(response.Content[1].Items));
            var saved = Assert.IsType<Customer>(Assert.Single(create.Items));
            Assert.True(saved.IsSuccessful);
            Assert.NotEqual(Guid.Empty, saved.ID.Value);
            Assert.Equal("New Customer", (string)saved.DisplayName);
            Assert.Equal(1, Count(customer.Name));
        }

        [Fact]
        public void ReadQueryExcludesTheRecordsItDoesNotMeet()
        {
            string prefix = Unique(), a = prefix + "A", b = prefix + "B", c = prefix + "C";
            Service().SendRequest(new Create { new Customer { Name = a, DisplayName = "one" }, new Customer { Name = b, DisplayName = "two" }, new Customer { Name = c, DisplayName = "one" } });

            var response = Service().SendRequest(new Read
            {
                RefName = "r",
                Object = "customer",
                Fields = "name,displayname",
                Query = "(name IN ('" + a + "','" + b + "','" + c + "')) AND (displayname = 'one' OR name = '" + b + "') AND name != '" + c + "'",
                OrderBy = "name desc"
            });

            Assert.Equal(new[] { b, a }, response["r"].Items.OfType<Customer>().Select(x => x.Name.Value));
        }

        [Fact]
        public async Task TypedReadIsSentAsynchronously()
        {
            var name = Unique();
            Service().SendRequest(new Create { new Customer { Name = name, DisplayName = "Async Reader" } });

            var response = await Service().SendRequestAsync(new Read<Customer>
            {
                RefName = "found",
                FieldsExpression = c => new object[] { c.Name, c.DisplayName },
                QueryExpression = c => c.Name == name
            });

            // The errors are joined into the assertion message, so a failed response shows why it
            // failed.
            Assert.True(response.IsSuccessful, string.Join("; ", response.Errors));
            Assert.Equal("Async Reader", (string)Assert.Single(response["found"].Items.OfType<Customer>()).DisplayName);
        }
    }
}
