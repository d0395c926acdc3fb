using System;
using System.Linq;
using TPro3API;
using TPro3API.Objects;
using TPro3API.Functions;
using TPro3API.Objects.SalesDocuments;
using TPro3API.Objects.Payments;
using TPro3API.Authentication;
using System.Configuration;
using System.Runtime.InteropServices;
using User = TPro3API.Authentication.User;

namespace TPro3Api
{
    class Program
    {
        [DllImport("user32.dll")]
        static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);
        [DllImport("kernel32.dll")]
        static extern IntPtr GetConsoleWindow();

        /// <summary>
        /// 0 is the ShowWindow command that hides the window.
        /// </summary>
        static int SW_HIDE = 0;
        static void Main(string[] args)
        {
            string fname, lname, cnum, amt, due, ticketnum;

            // Six arguments are required in this order: first name, last name, number, amount, due
            // date, ticket number. If any is missing, args indexing throws before any request is
            // built.
            fname = args[0];
            lname = args[1];
            cnum = args[2];
            amt = args[3];
            due = args[4];
            ticketnum = args[5];

            AddCustomer2CP(fname, lname, cnum, amt, due, ticketnum);
        }

        private static void AddCustomer2CP(string cFirstName, string cLastName, string cNumber, string cAmount, string cDueDate, string cTicketnum)
        {
            //for getting values from the app.config file
            string prod, gate, user, pw, ver;
            // Missing keys come back as null and are passed unchanged into the credentials.
            prod = ConfigurationManager.AppSettings["Product"];
            gate = ConfigurationManager.AppSettings["Gateway"];
            user = ConfigurationManager.AppSettings["Email"];
            pw = ConfigurationManager.AppSettings["PW"];
            ver = ConfigurationManager.AppSettings["Version"];

            //POST information... for logon
            User credentials = new User()
            {
                Application = prod,
                Gateway = gate,
                EmailAddress = user,
                Password = pw,
                Version = ver
            };

            //Define the request
            Request request = new Request() { Authentication = credentials };

            //The ContinueOnFailure allows you to run more than one function.
            //In other words, despite an error in one function, it will run the others as long as this is set to true (default is true, but I just wanted to explicitly set it)
            Content content = new Content() { ContinueOnFailure = true };

            //Define the customer
            Customer cust = new Customer
            {
                RefName = "customer",
                DisplayName = String.Format("{0} {1}", cFirstName, cLastName),
                Name = string.Format("C{0:0000000000}", Convert.ToInt32(cNumber))
            };

            //define an "Update" function that takes an object and updates the db (if 'customer' exists, it updates it)
            Update updateCust = new Update();

            //Define a "Create" function that takes an object and creates a new one in db
            Create createCust = new Create();

            //add the OBJECTS to their respective FUNCTIONS 
            updateCust.Add(cust);
            createCust.Add(cust);

            //adds the function to the CONTENT... this can contain many functions like "Create," "Update," Etc.
            content.Add(updateCust);

            // This condition runs after the update and reads the status of the object with RefName
            // "customer", so the create runs only when the update did not succeed.
            Condition updateFailed = new Condition("{!customer.responsestatus!} != 'success'");
            updateFailed.Add(createCust); //IF update fails (ie the named customer is not found), customer creation occurs

            content.Add(updateFailed);

            // Sharing the customer object gives the contact a name derived from it, for example
            // "C0000000042" becomes "B_C0000000042".
            Contact cont = new Contact
            {
                RefName = "contact",
                Customer = cust,
                Type = ContactType.Billing,

                //the name is absolutely what is used to identify a contact associated with a certain customer
                //(As unique as possible, while following the standard of "B_CNACCTCD")
                //If the customer name is changed, the contact name must also be changed
                //Of course, only changing the name of the customer will create an entirely new customer account
                //NOTE: C and B at the beginning cannot be used... those are default objects I believe... I got an error
                Name = string.Format("B_{0}", cust.Name), //This uses the same name as the customer, with 'B' in front to denote that this is the "billing" contact
                FirstName = cFirstName,
                LastName = cLastName,
                CompanyName = "",    //Blank so it won't overwrite (C# in Function title is required)
                Address1 = "",
                Address2 = "",
                City = "",
                State = "",
                Zipcode = "",
                Phone1 = "",
                Email1 = ""
            };

            //The contact cannot be updated unless there's an associated customer that can be accessed with the "customer" refpath (See Update() call)
            //In the customer creation also... the"contact" refpath must point directly to your new contact object
            Update updateContact = new Update();
            Create createContact = new Create();

            updateContact.Add(cont);
            createContact.Add(cont);

            // The contact steps are nested inside this condition, so nothing happens to the
            // contact unless the customer update or create succeeded.
            Condition createContactCondition = new Condition("{!customer.responsestatus!} = 'success'");
            createContactCondition.Add(updateContact); //update if success
            // Because it sits inside the customer condition, the contact is created only when the
            // customer succeeded and the contact update then failed.
            Condition contactFailed = new Condition("{!contact.responsestatus!} != 'success'");
            contactFailed.Add(createContact); //create if failure

            createContactCondition.Add(contactFailed);

            content.Add(createContactCondition);
            //Sales Invoice

            Condition sinvSuccessful = new Condition("{!contact.responsestatus!} = 'success'");

            // DateTime.Parse uses the current culture and throws if the due date cannot be parsed,
            // which happens before anything is sent.
            SalesDocument sinv = new SalesDocument()
            {
                RefName = "invoice",
                Type = new SalesDocumentType { Name = "Sales Invoice" },
                Customer = cust,
                DueOn = DateTime.Parse(cDueDate)
            };

            //Set the name of the sales invoice
            sinv.Name = string.Format("INV{0:00000000000000000000}", Convert.ToDecimal(cTicketnum));

            //Create new sales document line item
            LineItem lineItem = new LineItem();

            //cut out all of the leading zeroes on the ticket number (which can be 17 to 20 digits long)... considering that the fourth number is the distributor number
            //this means that the last 8 digits (or less) are the only ones that we care about
            // This keeps the last 8 characters of the ticket number, so "00000000012345678" gives
            // "12345678". A ticket shorter than 8 characters after trimming makes Substring throw.
            // The length is taken from the trimmed string but the cut is made on the untrimmed
            // one.
            string tick = cTicketnum.Substring(cTicketnum.Trim().Length - 8);

            lineItem.ItemDisplayName = "Ticket # " + tick;  // Get Ticket # from txt filename "WRP_TPRO8#_Name.txt"
            lineItem.ItemName = "MD001";    // This is the Default Item Title for all Monthly Dues

            //price must come from a text file in the format "!F {LNRCVTOT(17,8)}"... the cAmount (customer amount) comes from the NetChex system amount exported in the filename
            //it will take on the form                                                  "WRP_TPRO8#_Name_Number_Amount_DueDate.txt"
            // Convert.ToDecimal uses the current culture, so the decimal separator in the amount
            // argument must match it, or it throws.
            lineItem.Price = Convert.ToDecimal(cAmount);

            lineItem.Quantity = 1;    // Default is 1

            // Add the line item to the sales document
            sinv.LineItems.Add(lineItem);   // this adds a line item to each invoice made

            // Create a function to add the invoice
            Create createSinv = new Create(); // this function is what actually creates the invoice to be uploaded

            // Add the sales document to the function
            createSinv.Add(sinv);

            // The invoice is created only if the contact's final status is success, so a customer
            // or contact failure also skips the invoice.
            sinvSuccessful.Add(createSinv);
            // Add the function to the content result list
            content.Add(sinvSuccessful);    // this Add() function is what actually uploads the invoice
             
            //Create the transaction function
            Create createTransaction = new Create();
            // Hiding happens here, before the request is sent, so the response lines written to
            // the console later are not visible on screen.
            var thandle = GetConsoleWindow();

            ShowWindow(thandle, SW_HIDE);


            #region TRANSACTION
            Transaction transaction = new Transaction()
            {
                RefName = "auth",
                Account = new Account() { Name = "test-cc" },  //This is apparently an actual, existing account registered with the test server.. we just put the account name 'test-cc'
                Type = TransactionType.Sale, //Charge a Sales doc... we charge sinv in this case
            };

            #endregion

            #region Transaction line

            // The charge amount is the sum of each line's Price plus each subtotal's Amount.
            // Quantity is not multiplied in, so with the single line of quantity 1 and no
            // subtotals it equals the amount argument.
            decimal total = 0;

            foreach (LineItem li in sinv.LineItems)
                total += li.Price;

            foreach (Subtotal st in sinv.Subtotals)
                total += st.Amount;


            transaction.Amount = total;


            //?Sets the Authorizing Contact (and corresponding customer. May not affect the status of record in the system if it's already been set)
            //When a transaction is answered with an active PaymentMethod, this allows the corresponding contact's (or the authorizing customer's, if there's no contact... both can be accessed with the ?customer refpath) PaymentMethod field to be trade over
            transaction.Contact = cont;

            // The customer and contact are the same objects used in the customer and contact
            // steps, so they carry the same RefNames and names.
            transaction.Customer = cust;
            transaction.Description = "";
            transaction.SalesDocument = sinv; // the invoice is being charged right HERE

            createTransaction.Add(transaction);
            content.Add(createTransaction);

            #endregion

            // The content must be attached before Send, since it holds every function added above.
            request.Content = content;

            //Take your legal request and POST it.. Our official response will be the output of this function
            Response response = request.Send();

            //For testing
            response.Xml.Save("Response.xml");

            // Each function result is checked for transactions. Stored accounts in the same result
            // are printed once for every transaction found there, and only when that result also
            // holds a transaction.
            foreach (IFunctionResult fr in response.Content)
            {
                foreach (Transaction tr in fr.Items.OfType<Transaction>())
                {
                    if (tr.IsSuccessful)
                    {
                        Console.WriteLine("TRANSACTION SUCCESSFUL");
                        Console.WriteLine("TRANSACTIONID: {0}", tr.ID);
                    }
                    foreach (StoredAccount s in fr.Items.OfType<StoredAccount>())
                    {
                        if (s.IsSuccessful)
                        {
                            Console.WriteLine("SUCCESFULLY STORED ACCOUNT");
                            Console.WriteLine("STOREDACCOUNTID: {0}", s.ID);
                        }
                    }
                }
            }
        }

    }
}
