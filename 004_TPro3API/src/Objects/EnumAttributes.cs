using System;

namespace TPro3API.Objects
{
    /// <summary>
    /// The text the service uses for an enum member where it differs from the member's name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class NameAttribute : Attribute
    {
        public NameAttribute(string value)
        {
            Value = value;
        }

        public string Value { get; private set; }
    }

    /// <summary>
    /// The service's fixed identifier of an enum member.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class IdAttribute : Attribute
    {
        public IdAttribute(string id)
        {
            Id = id;
        }

        public string Id { get; private set; }
    }
}
