using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using TPro3API.Functions;

namespace TPro3API
{
    /// <summary>
    /// Container that is used by Reqest to holds all the Functions that will be called
    /// </summary>
    public sealed class Content : IEnumerable<IFunction>
    {
        /// <summary>
        /// The list of all IFunctions that will be sent with this specific Request
        /// </summary>
        [XElement]
        public List<IFunction> Functions { get; set; }

        /// <summary>
        /// Gets or Sets if the calling of functions with this Content should terminate if a function call returns with a failure
        /// the default is false
        /// </summary>
        [XAttribute]
        public bool ContinueOnFailure { get; set; }

        /// <summary>
        /// Created a Content Object
        /// </summary>
        public Content() { Functions = new List<IFunction>(); }

        /// <summary>
        /// Adds the specific function to the Content collection so it can be sent with the request
        /// </summary>
        /// <param name="function">The Function to add to this content</param>
        public void Add(IFunction function) { Functions.Add(function); }

        /// <summary>
        /// The Default Enumerator for the Content Object. Returns an Enumerator based
        /// on the Functions collection
        /// </summary>
        /// <returns></returns>
        public IEnumerator<IFunction> GetEnumerator() { return Functions.GetEnumerator(); }

        /// <summary>
        /// Forwards to the generic enumerator so both foreach forms walk the same Functions list.
        /// Together with Add, this lets a Content be built with a collection initializer.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}
