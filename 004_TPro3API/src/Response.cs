/*
 * Holds one parsed service reply: the raw XML, the authentication outcome (session id, success
 * flag, errors) read through the nested Auth object, and the function results, which can be looked
 * up by reference name. Load writes an XDocument to a memory stream and hands it to Deserialize,
 * which maps the root "response" element with XSerializer and keeps the whole document in Xml. The
 * two-argument constructor builds a failure reply locally, with one error and an XML tree that
 * matches it, which the service returns when a call fails. The nested Function types wrap lists of
 * items, and the Alter subtypes work out success and errors from those items.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Xml.Linq;

namespace TPro3API
{
    public sealed class Response : IResponse
    {
        /// <summary>
        /// SessionId, IsSuccessful and Errors below all read straight through to this object, so it
        /// must not be null; both constructors set it.
        /// </summary>
        internal Auth Authentication { get; set; }
		public string SessionId
		{
			get { return Authentication.SessionId; }
		}
        public bool IsSuccessful
        {
			get { return Authentication.IsSuccessful; }
        }

        public ReadOnlyCollection<Error> Errors
		{
			get { return Authentication.Errors; }
        }

        /// <summary>
        /// Returns the first result whose RefName equals refname by ordinal string comparison, or
        /// null when none matches; later results with the same name cannot be reached here.
        /// </summary>
        public IFunctionResult this[string refname]
        {
            get
            {
                return Content.FirstOrDefault(f => f.RefName == refname);
            }
        }

        public ReadOnlyCollection<IFunctionResult> Content { get; private set; }

        public XDocument Xml { get; internal set; }

        public static Response Load(XDocument xml)
        {
            using (Stream stream = new MemoryStream())
            {
                xml.Save(stream);
                // Rewinding to position 0 is required because Save leaves the position at the end,
                // and XDocument.Load would then read nothing.
                stream.Position = 0;
                return Deserialize(stream);
            }
        }

        internal static Response Deserialize(Stream s)
        {
            var xml = XDocument.Load(s);
            // Only the root "response" element is mapped, but Xml is then set to the whole parsed
            // document, declaration included.
            var response = XSerializer.Deserialize<Response>(xml.Element("response"));
            response.Xml = xml;
            
        
                return response;
            
        }

        /// <summary>
        /// Starts with an empty Auth and an empty, read-only Content list, so the pass-through
        /// properties and the indexer work before any values are filled in.
        /// </summary>
        internal Response()
        {
			Authentication = new Auth() { };
            Content = new ReadOnlyCollection<IFunctionResult>(new List<IFunctionResult>());
        }

        /// <summary>
        /// The Auth holds a single Error with the given number and description, and Xml repeats the
        /// same two values under response/authentication/errors/error, so callers that read the raw
        /// XML see the same failure as callers that read Errors.
        /// </summary>
        internal Response(string errornumber, string errordescription)
        {
            Content = new ReadOnlyCollection<IFunctionResult>(new List<IFunctionResult>());
            Authentication = new Auth(errornumber, errordescription);
            Xml = new XDocument(
                new XDeclaration("1.0", "utf-8", "yes"),
                new XElement("response",
                    new XElement("authentication",
                        new XElement("errors",
                            new XElement("error",
                                new XElement("number", errornumber),
                                new XElement("description", errordescription)
                            )
                        )
                    )
                )
            );
        }

        /// <summary>
        /// Bound to the "authentication" element of the reply.
        /// </summary>
        [XElement("authentication")]
        internal sealed class Auth : RefObject
        {
            public string SessionId
            { get; private set; }

			public Auth() { }
			/// <summary>
			/// Sets Errors to a one-element list; the parameterless constructor leaves Errors to
			/// whatever the base type or the deserializer provides.
			/// </summary>
			public Auth(string errornumber, string errordescription)
			{
				Errors = new ReadOnlyCollection<Error>(new List<Error>() 
				{
					new Error(errornumber, errordescription)
				});
			}
        }

        /// <summary>
        /// A Function's child items are kept in Items, which is marked as an array, and enumerating
        /// a Function walks those items, so LINQ calls on a Function act on them directly.
        /// </summary>
        public abstract class Function : RefObject, IFunctionResult
        {
            [XArray]
            public ReadOnlyCollection<RefObject> Items { get; protected set; }
            
            internal Function()
            {
            }

            public IEnumerator<RefObject> GetEnumerator()
            {
                return Items.GetEnumerator();
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }

        public sealed class Read : Function
        { }

        public abstract class Alter : Function
        {
            private ReadOnlyCollection<Error> _errors;

			/// <summary>
			/// See <see cref="RefObject.IsSuccessful"/>.
			/// </summary>
            public override bool IsSuccessful
            {
                get
                {
                    // True only when every item succeeds; an Alter with no items counts as
                    // successful, because All returns true for an empty sequence.
                    return this.All(o => o.IsSuccessful);
                }
            }

			/// <summary>
			/// See <see cref="RefObject.Errors"/>.
			/// </summary>
            public override ReadOnlyCollection<Error> Errors
            {
                get
                {
                    // Flattens every item's errors into one list on first read and caches it, so
                    // later reads return the same list; for example, two items with one and two
                    // errors give a list of three.
                    return _errors ?? (_errors = new ReadOnlyCollection<Error>(this.SelectMany(e => e.Errors).ToList()));
                }
            }

            protected Alter() { }
        }

        public sealed class Create : Alter
        { }

        public sealed class Delete : Alter
        { }

        public sealed class Update : Alter
        { }

        public sealed class Upsert : Alter
        { }

        /// <summary>
        /// Bound to the "if" element.
        /// </summary>
        [XElement("if")]
        public sealed class Condition : Function
        { }

        public sealed class CreateSettlement : Alter
        { }
    }
}
