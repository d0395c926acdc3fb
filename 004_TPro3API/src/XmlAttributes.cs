using System;

namespace TPro3API
{
    /// <summary>
    /// Writes a member as a child element. Without a name a member uses its lower-cased property
    /// name, and an object member is written as its own element, named by its type, so the service
    /// can tell which kind it is. On a class it gives the element name of that class.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property)]
    public sealed class XElementAttribute : Attribute
    {
        public XElementAttribute() { }

        public XElementAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    /// <summary>
    /// Writes a member as an attribute of its object's element, under the lower-cased property
    /// name unless a name is given.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class XAttributeAttribute : Attribute
    {
        public XAttributeAttribute() { }

        public XAttributeAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    /// <summary>
    /// Leaves a member out of the XML. On a class, only the class's own element is left out: its
    /// members are written straight into the element that holds it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property)]
    public sealed class XIgnoreAttribute : Attribute
    {
    }

    /// <summary>
    /// Marks a list. Its items are written straight into the owning element, or inside an element
    /// named after the property when IsNested is set.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class XArrayAttribute : Attribute
    {
        public bool IsNested { get; set; }
    }

    /// <summary>
    /// Gives the field name a query uses for a member whose name differs from it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class XCustom : Attribute
    {
        public string Name { get; set; }
    }
}
