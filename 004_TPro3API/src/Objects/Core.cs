using System;

namespace TPro3API.Objects
{
    /// <summary>
    /// Base of the service's stored objects. ID is the service's key once the object is saved.
    /// RefID is given when the object is made and goes with it, so other objects in the same
    /// request can point at it before it has an ID.
    /// </summary>
    public abstract class Core : RefObject
    {
        internal Core() : base()
        {
            RefID = Guid.NewGuid();
        }

        public Field<Guid> ID { get; set; }

        [XAttribute]
        public Guid RefID { get; private set; }
    }
}
