// Part of the HTTPS proxy stand-in: a small working replacement for the TPro3 web service, the
// server behind TPro3API (004). It reads the request XML that TPro3API writes, checks the login
// against the users it holds, runs the functions in order on records kept as JSON in its data
// folder (so one program's changes are there for the next run), and answers in the XML that
// TPro3API's XSerializer reads. It starts with one demo gateway user, the account test-cc and the
// sales document type "Sales Invoice".
using System.Globalization;
using System.Text.Json;
using System.Xml.Linq;

namespace HttpsProxy
{
    sealed class TPro3StandIn
    {
        const string DemoGateway = "demo", DemoEmail = "demo@contoso.example", DemoPassword = "demo-password";
        static readonly StringComparer Text = StringComparer.OrdinalIgnoreCase;

        readonly string file;
        readonly object gate = new object();
        Dictionary<string, List<Dictionary<string, string>>> tables;

        public TPro3StandIn(string folder)
        {
            Directory.CreateDirectory(folder);
            file = Path.Combine(folder, "tpro3.json");
            if (File.Exists(file))
            {
                tables = JsonSerializer.Deserialize<Dictionary<string, List<Dictionary<string, string>>>>(File.ReadAllText(file));
                return;
            }
            tables = new Dictionary<string, List<Dictionary<string, string>>>();
            var gateway = Insert("gateway", new Dictionary<string, string> { ["name"] = DemoGateway });
            Insert("user", new Dictionary<string, string> { ["name"] = DemoEmail, ["emailaddress"] = DemoEmail, ["password"] = DemoPassword, ["gateway"] = gateway["id"] });
            Insert("account", new Dictionary<string, string> { ["name"] = "test-cc", ["gateway"] = gateway["id"] });
            Insert("salesdocumenttype", new Dictionary<string, string> { ["name"] = "Sales Invoice", ["gateway"] = gateway["id"] });
            Save();
        }

        List<Dictionary<string, string>> Table(string name)
        {
            if (!tables.TryGetValue(name, out var table)) tables[name] = table = new List<Dictionary<string, string>>();
            return table;
        }

        Dictionary<string, string> Insert(string table, Dictionary<string, string> record)
        {
            record["id"] = Guid.NewGuid().ToString();
            record["createon"] = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
            Table(table).Add(record);
            return record;
        }

        void Save() => File.WriteAllText(file, JsonSerializer.Serialize(tables, new JsonSerializerOptions { WriteIndented = true }));

        static XElement ErrorList(string number, string description) =>
            new XElement("errors", new XElement("error", new XElement("number", number), new XElement("description", description)));

        /// <summary>
        /// Answers one posted request document.
        /// </summary>
        public string Handle(string body)
        {
            lock (gate)
            {
                XElement request;
                try { request = XDocument.Parse(body).Root; }
                catch (System.Xml.XmlException e)
                {
                    return new XElement("response", new XElement("authentication", new XAttribute("responsestatus", "failure"), ErrorList("400.000", "Request is not XML: " + e.Message))).ToString();
                }
                var login = request.Element("authentication")?.Elements().FirstOrDefault();
                var session = Authenticate(login);
                if (session == null)
                {
                    return new XElement("response", new XElement("authentication", new XAttribute("responsestatus", "failure"),
                        ErrorList("100.001", "Login failed: unknown user, password or session"))).ToString();
                }
                var content = request.Element("content");
                var run = new Run(this, Table("user").First(u => u["id"] == session["user"])["gateway"], Text.Equals((string)content?.Attribute("continueonfailure"), "true"));
                var results = new XElement("content", run.Functions(content?.Elements() ?? Enumerable.Empty<XElement>()));
                Save();
                return new XElement("response",
                    new XElement("authentication", new XAttribute("responsestatus", "success"), new XElement("sessionid", session["id"])),
                    results).ToString();
            }
        }

        /// <summary>
        /// A user login (gateway, email address, password), a session id given out earlier, or an
        /// Intacct, Salesforce or customer portal login by its email and password or session id.
        /// Gives the session, new for a login by password.
        /// </summary>
        Dictionary<string, string> Authenticate(XElement login)
        {
            if (login == null) return null;
            string sessionId = (string)login.Element(login.Name == "sessionid" ? "id" : "sessionid");
            if (!string.IsNullOrEmpty(sessionId))
            {
                return Table("session").FirstOrDefault(s => s["id"] == sessionId);
            }
            string email = (string)login.Element("emailaddress"), password = (string)login.Element("password"), gateway = (string)login.Element("gateway");
            var user = Table("user").FirstOrDefault(u => Text.Equals(u["emailaddress"], email) && u["password"] == password
                && (gateway == null || Table("gateway").Any(g => g["id"] == u["gateway"] && (Text.Equals(g["name"], gateway) || g["id"] == gateway))));
            return user == null ? null : Insert("session", new Dictionary<string, string> { ["user"] = user["id"], ["login"] = login.Name.LocalName });
        }

        /// <summary>
        /// The functions of one request, with the objects named so far by their ref names.
        /// </summary>
        sealed class Run
        {
            readonly TPro3StandIn service;
            readonly string gateway;
            readonly bool continueOnFailure;
            readonly Dictionary<string, (Dictionary<string, string> Record, bool Success)> refs = new(Text);
            readonly Dictionary<string, string> refIds = new(Text);

            public Run(TPro3StandIn service, string gateway, bool continueOnFailure)
            {
                this.service = service;
                this.gateway = gateway;
                this.continueOnFailure = continueOnFailure;
            }

            public List<XElement> Functions(IEnumerable<XElement> functions)
            {
                var results = new List<XElement>();
                foreach (var function in functions)
                {
                    var result = Function(function);
                    results.Add(result);
                    if ((string)result.Attribute("responsestatus") != "success" && !continueOnFailure) break;
                }
                return results;
            }

            XElement Function(XElement function)
            {
                var result = new XElement(function.Name);
                if (function.Attribute("refname") != null) result.Add(new XAttribute("refname", (string)function.Attribute("refname")));
                bool success = true;
                try
                {
                    switch (function.Name.LocalName)
                    {
                        case "read": result.Add(Read(function)); break;
                        case "if":
                            var nested = new Query((string)function.Attribute("condition")).Test(Value) ? Functions(function.Elements()) : new List<XElement>();
                            result.Add(nested);
                            success = nested.All(n => (string)n.Attribute("responsestatus") == "success");
                            break;
                        case "createsettlement": result.Add(Item("settlement", null, Settle(function), true, null)); break;
                        case "create": case "update": case "delete": case "upsert":
                            foreach (var obj in function.Elements())
                            {
                                var item = Alter(function.Name.LocalName, obj);
                                success &= (string)item.Attribute("responsestatus") == "success";
                                result.Add(item);
                            }
                            break;
                        default: throw new Failure("400.001", $"Unknown function '{function.Name}'");
                    }
                }
                catch (Failure f)
                {
                    success = false;
                    result.Add(ErrorList(f.Number, f.Message));
                }
                catch (FormatException f)
                {
                    success = false;
                    result.Add(ErrorList("400.002", f.Message));
                }
                result.Add(new XAttribute("responsestatus", success ? "success" : "failure"));
                return result;
            }

            /// <summary>
            /// A {!refname.field!} value: responsestatus, or a field of the object with that ref name.
            /// </summary>
            string Value(string refname, string field)
            {
                if (refname == null || !refs.TryGetValue(refname, out var named)) return null;
                return field == "responsestatus" ? (named.Success ? "success" : "failure") : service.Field(named.Record, field);
            }

            IEnumerable<XElement> Read(XElement read)
            {
                string table = (string)read.Attribute("object");
                var gateways = ((string)read.Attribute("gateway"))?.Split(',').Select(g => service.Resolve("gateway", g.Trim(), refIds)?["id"]).ToList()
                    ?? new List<string> { gateway };
                var query = new Query((string)read.Attribute("query"));
                IEnumerable<Dictionary<string, string>> records = service.tables.GetValueOrDefault(table ?? "", new List<Dictionary<string, string>>())
                    .Where(r => !r.TryGetValue("gateway", out var g) || gateways.Contains(g))
                    .Where(r => query.Test((reference, field) => reference == null ? service.Field(r, field) : Value(reference, field)));
                foreach (var order in ((string)read.Attribute("orderby") ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries).Reverse())
                {
                    var words = order.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
                    records = words.Length > 1 && Text.Equals(words[1], "desc")
                        ? records.OrderByDescending(r => service.Field(r, words[0]), Query.Comparer)
                        : records.OrderBy(r => service.Field(r, words[0]), Query.Comparer);
                }
                var groupBy = ((string)read.Attribute("groupby") ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries).Select(f => f.Trim()).ToList();
                if (groupBy.Count > 0)
                {
                    records = records.GroupBy(r => string.Join("\u0001", groupBy.Select(f => service.Field(r, f)))).Select(g => g.First());
                }
                var fields = ((string)read.Attribute("fields") ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries).Select(f => f.Trim()).ToList();
                return records.ToList().Select(r => new XElement(table,
                    new XElement("id", r["id"]),
                    (fields.Count == 0 || fields.Contains("*") ? r.Keys.Where(k => k != "id").ToList() : fields)
                        .Select(f => new XElement(f, service.Field(r, f) ?? ""))));
            }

            XElement Alter(string kind, XElement obj)
            {
                string table = obj.Name.LocalName, refname = (string)obj.Attribute("refname");
                Dictionary<string, string> values = null;
                try
                {
                    values = Values(obj);
                    var found = service.Find(table, values);
                    Dictionary<string, string> record;
                    if (kind == "delete" || (kind == "update" && found == null))
                    {
                        if (found == null) throw new Failure("200.001", $"No {table} '{values.GetValueOrDefault("name") ?? values.GetValueOrDefault("id")}' was found");
                        service.Table(table).Remove(found);
                        record = found;
                    }
                    else if (found != null && kind != "create")
                    {
                        foreach (var value in values.Where(v => v.Value.Length > 0 && v.Key != "id")) found[value.Key] = value.Value;
                        record = found;
                    }
                    else
                    {
                        if (found != null) throw new Failure("200.002", $"A {table} named '{values["name"]}' already exists");
                        values.Remove("id");
                        if (!values.ContainsKey("gateway")) values["gateway"] = gateway;
                        if (table == "transaction") Charge(values);
                        record = service.Insert(table, values);
                        foreach (var list in obj.Elements().Where(e => e.HasElements))
                            foreach (var child in list.Elements())
                            {
                                var line = Values(child);
                                line[table] = record["id"];
                                line["gateway"] = gateway;
                                service.Insert(child.Name.LocalName, line);
                            }
                    }
                    if (obj.Attribute("refid") != null) refIds[(string)obj.Attribute("refid")] = record["id"];
                    if (refname != null) refs[refname] = (record, true);
                    return Item(table, refname, record, true, null);
                }
                catch (Failure f)
                {
                    if (refname != null) refs[refname] = (values ?? new Dictionary<string, string>(), false);
                    return Item(table, refname, values ?? new Dictionary<string, string>(), false, ErrorList(f.Number, f.Message));
                }
            }

            /// <summary>
            /// The plain values of an object element, {!refname.field!} resolved, and related
            /// objects (an element named as a table) turned into the id of the record meant.
            /// </summary>
            Dictionary<string, string> Values(XElement obj)
            {
                var values = new Dictionary<string, string>(Text);
                foreach (var element in obj.Elements().Where(e => !e.HasElements))
                {
                    string name = element.Name.LocalName, value = element.Value;
                    var reference = System.Text.RegularExpressions.Regex.Match(value, @"^\{!(\w+)\.([\w.]+)!\}$");
                    if (reference.Success) value = Value(reference.Groups[1].Value, reference.Groups[2].Value) ?? "";
                    if (name != obj.Name.LocalName && service.tables.ContainsKey(name) && value.Length > 0)
                    {
                        value = (service.Resolve(name, value, refIds) ?? throw new Failure("200.003", $"No {name} '{value}' was found"))["id"];
                    }
                    values[name] = value;
                }
                return values;
            }

            /// <summary>
            /// A sale or authorization is approved when its account exists and its amount is above
            /// zero.
            /// </summary>
            static void Charge(Dictionary<string, string> values)
            {
                string type = values.GetValueOrDefault("transactiontype") ?? "Sale";
                if (!Text.Equals(type, "Sale") && !Text.Equals(type, "Authorization")) return;
                if (!values.ContainsKey("account")) throw new Failure("300.001", "Declined: the transaction names no account");
                if (!decimal.TryParse(values.GetValueOrDefault("amount"), NumberStyles.Number, CultureInfo.InvariantCulture, out var amount) || amount <= 0)
                {
                    throw new Failure("300.002", $"Declined: the amount '{values.GetValueOrDefault("amount")}' is not above zero");
                }
                values["transactiontype"] = Text.Equals(type, "Sale") ? "Sale" : "Authorization";
                values["authorizationcode"] = Random.Shared.Next(100000, 1000000).ToString(CultureInfo.InvariantCulture);
                values["isapproved"] = "true";
                values["isopen"] = "true";
                if (values["transactiontype"] == "Sale") values["transactionstate"] = "Captured";
            }

            Dictionary<string, string> Settle(XElement function)
            {
                string accountName = (string)function.Element("account") ?? throw new Failure("200.003", "No account to settle");
                var account = service.Resolve("account", accountName, refIds) ?? throw new Failure("200.003", $"No account '{accountName}' was found");
                var open = service.Table("transaction").Where(t => t.GetValueOrDefault("account") == account["id"] && t.GetValueOrDefault("isopen") == "true").ToList();
                var settlement = service.Insert("settlement", new Dictionary<string, string>
                {
                    ["account"] = account["id"],
                    ["gateway"] = gateway,
                    ["count"] = open.Count.ToString(CultureInfo.InvariantCulture),
                    ["amount"] = open.Sum(t => decimal.Parse(t["amount"], CultureInfo.InvariantCulture)).ToString(CultureInfo.InvariantCulture)
                });
                foreach (var transaction in open)
                {
                    transaction["isopen"] = "false";
                    transaction["settlement"] = settlement["id"];
                }
                return settlement;
            }

            static XElement Item(string table, string refname, Dictionary<string, string> record, bool success, XElement errors)
            {
                var item = new XElement(table, record.Select(f => new XElement(f.Key, f.Value)));
                if (refname != null) item.Add(new XAttribute("refname", refname));
                item.Add(new XAttribute("responsestatus", success ? "success" : "failure"), errors);
                return item;
            }
        }

        /// <summary>
        /// The record an object of a request means: by its id, else by its name.
        /// </summary>
        Dictionary<string, string> Find(string table, Dictionary<string, string> values)
        {
            if (values.TryGetValue("id", out var id) && id.Length > 0) return Table(table).FirstOrDefault(r => r["id"] == id);
            return values.TryGetValue("name", out var name) && name.Length > 0 ? Table(table).FirstOrDefault(r => Text.Equals(r.GetValueOrDefault("name"), name)) : null;
        }

        /// <summary>
        /// A related record given by id, by name, or by the RefID of an object made earlier in the
        /// same request.
        /// </summary>
        Dictionary<string, string> Resolve(string table, string value, Dictionary<string, string> refIds)
        {
            if (refIds.TryGetValue(value, out var id)) value = id;
            return Table(table).FirstOrDefault(r => r["id"] == value) ?? Table(table).FirstOrDefault(r => Text.Equals(r.GetValueOrDefault("name"), value));
        }

        /// <summary>
        /// A field of a record. A dotted name goes through a related record (customer.name); a
        /// related field with "name" after it (salesdocumentname) gives that record's name.
        /// </summary>
        string Field(Dictionary<string, string> record, string field)
        {
            int dot = field.IndexOf('.');
            string head = dot < 0 ? field : field.Substring(0, dot);
            if (record.TryGetValue(head, out var value))
            {
                if (dot < 0) return value;
                var related = tables.ContainsKey(head) ? Table(head).FirstOrDefault(r => r["id"] == value) : null;
                return related != null ? Field(related, field.Substring(dot + 1)) : field.Substring(dot + 1) == "name" ? value : null;
            }
            if (dot < 0 && field.EndsWith("name") && record.TryGetValue(field.Substring(0, field.Length - 4), out var relatedId) && tables.ContainsKey(field.Substring(0, field.Length - 4)))
            {
                return Table(field.Substring(0, field.Length - 4)).FirstOrDefault(r => r["id"] == relatedId)?.GetValueOrDefault("name");
            }
            return null;
        }

        sealed class Failure : Exception
        {
            public string Number { get; }
            public Failure(string number, string message) : base(message) { Number = number; }
        }
    }
}
