using System;
using System.Linq;
using System.Reflection;
using TPro3API.Objects;

namespace TPro3API
{
    /// <summary>
    /// Turns the text the service sends for an enum back into the enum member.
    /// </summary>
    public static class EnumConverter
    {
        /// <summary>
        /// Accepts the member's Name attribute, its C# name or its Id, in any letter case. T may be
        /// a nullable enum. Text that names no member throws ArgumentException.
        /// </summary>
        public static T GetEnumValue<T>(string value)
        {
            var type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            var field = type.GetRuntimeFields().Where(f => f.IsStatic).FirstOrDefault(f =>
                string.Equals(f.Name, value, StringComparison.OrdinalIgnoreCase)
                || string.Equals(f.GetCustomAttribute<NameAttribute>()?.Value, value, StringComparison.OrdinalIgnoreCase)
                || string.Equals(f.GetCustomAttribute<IdAttribute>()?.Id, value, StringComparison.OrdinalIgnoreCase));
            if (field == null)
            {
                throw new ArgumentException(string.Format("'{0}' is not a value of {1}", value, type.Name));
            }
            return (T)field.GetValue(null);
        }
    }
}
