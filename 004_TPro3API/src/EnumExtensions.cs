using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TPro3API.Objects;

namespace TPro3API
{
    /// <summary>
    /// Maps enum members to the names the service uses, taken from NameAttribute where present.
    /// </summary>
    public static class EnumExtensions
    {
        /// <summary>
        /// When using an Enum as a parameter or serializing it, the 'Name' attributes will be used 
        /// to return the proper value in place of the actual enum value
        /// </summary>
        /// <param name="type">The type that is used to call the extension</param>
        /// <returns>Returns an array with all the values of the 'Name' attributes given to the enum fields</returns>
        public static string[] GetTProEnumNames(this Type type)
        {
            if (!type.GetTypeInfo().IsEnum)
            {
                const string message = "GetTProEnumNames must be used on an Enum Type";
                throw new NotSupportedException(message);
            }
            var runtimeNames = new List<string>();
            // Filtering on FieldType == type keeps only the enum members and skips the backing
            // value field, whose type is the underlying integer type.
            var runtimeFields = type.GetRuntimeFields().Where(f => f.FieldType == type);
            foreach (var f in runtimeFields)
            {
                var name = f.GetCustomAttribute<NameAttribute>();
                // Members without a NameAttribute fall back to their C# name. Output order follows
                // the order of the reflected fields.
                runtimeNames.Add(name != null ? name.Value : f.Name);
            }

            return runtimeNames.ToArray();
        }

        /// <summary>
        /// Uses the enum value and gets the correct string from the TPro3 enums
        /// </summary>
        /// <param name="value">The enum that is being used</param>
        /// <returns>Returns a string with the value of the 'Name' attribute or the Enum value if no 'Name' Attribute exists</returns>
        public static string GetName(this Enum value)
        {
            var str = value.ToString();
            // Only a value that matches a single declared member resolves to a field here.
            var name = value.GetType().GetRuntimeField(value.ToString()).GetCustomAttribute<NameAttribute>();
            if (name != null)
                str = name.Value;

            return str;
        }
    }
}
