using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq.Expressions;
using TPro3API.Objects;

namespace TPro3API
{
    /// <summary>
    /// Base Class for TPro3 Objects
    /// </summary>
    public abstract class RefObject : IRefObject, IResponseObject
    {
        /// <summary>
        /// Default Constructor for RefObject
        /// </summary>
        internal RefObject()
        {
            // Errors starts as an empty read-only collection, so it can be enumerated without null
            // checks.
            Errors = new ReadOnlyCollection<Error>(new List<Error>());
        }

        /// <summary>
        /// Gets or Sets a RefName
        /// </summary>
        [XAttribute]
        public string RefName { get; set; }

        /// <summary>
        /// Gets a value indicating if the TPro3 Object was updated
        /// </summary>
        [XAttribute("responsestatus")]
        [XCustom(Name = "responsestatus")]
        public virtual bool IsSuccessful { get; protected set; }

        /// <summary>
        /// Gets a collection of errors that were returned in the TPro3 Response
        /// </summary>
        [XIgnore]
        public virtual ReadOnlyCollection<Error> Errors { get; internal set; }
    }
}
