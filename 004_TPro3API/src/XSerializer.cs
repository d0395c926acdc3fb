using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;
using TPro3API.Functions;
using TPro3API.Objects;

namespace TPro3API
{
    /// <summary>
    /// Writes requests as the XML the TPro3 web service reads, and builds Response objects from its
    /// replies. Element and attribute names come from XElement and XAttribute, else from the
    /// lower-cased class or property name. Values are written in the invariant culture.
    /// </summary>
    internal static class XSerializer
    {
        /// <summary>
        /// The library's objects by element name, used to type the items of a reply. Functions
        /// are left out, since a reply carries their results (the classes nested in Response).
        /// </summary>
        static readonly Dictionary<string, Type> ReplyTypes = typeof(XSerializer).GetTypeInfo().Assembly.DefinedTypes
            .Where(t => !t.IsAbstract && !t.IsGenericTypeDefinition && t.IsSubclassOf(typeof(RefObject))
                        && !typeof(IFunction).GetTypeInfo().IsAssignableFrom(t) && t.AsType() != typeof(Generic))
            .OrderBy(t => t.DeclaringType == typeof(Response) ? 0 : 1)
            .GroupBy(t => ElementName(t.AsType()))
            .ToDictionary(g => g.Key, g => g.First().AsType());

        /// <summary>
        /// obj must not be null, since obj.GetType() below would throw.
        /// </summary>
        public static XElement Serialize(object obj)
        {
            // A Generic writes its own element and contents, so the reflection below is skipped
            // for it.
            var generic = obj as Generic;
            if (generic != null)
            {
                return generic.ToXml();
            }
            var element = new XElement(ElementName(obj.GetType()));
            WriteMembers(element, obj);
            return element;
        }

        public static T Deserialize<T>(XElement element)
        {
            return (T)ReadObject(typeof(T), element);
        }

        /// <summary>
        /// A value as the XML carries it: a Field as its expression or value, an enum by its Name
        /// (flags by number), dates in ISO 8601, numbers in the invariant culture. Null for no value.
        /// </summary>
        internal static string Format(object value)
        {
            var field = value as IField;
            if (field != null)
            {
                // A Field that has an expression sends the expression, not its value. A Field with
                // neither gives null, so the caller writes nothing.
                return field.FieldExpression ?? (field.Value == null ? null : Format(field.Value));
            }
            if (value == null) { return null; }
            if (value is Enum)
            {
                // A combination of flags names no single member, so flags go as their number.
                return value.GetType().GetTypeInfo().GetCustomAttribute<FlagsAttribute>() != null
                    ? Convert.ToInt64(value, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture)
                    : ((Enum)value).GetName();
            }
            // XmlConvert gives "true" or "false" in lower case, where bool.ToString gives "True".
            if (value is bool) { return XmlConvert.ToString((bool)value); }
            // RoundtripKind keeps the Kind: a UTC time ends in Z, a local time carries its offset,
            // and an unspecified time has neither.
            if (value is DateTime) { return XmlConvert.ToString((DateTime)value, XmlDateTimeSerializationMode.RoundtripKind); }
            if (value is DateTimeOffset) { return XmlConvert.ToString((DateTimeOffset)value); }
            var formattable = value as IFormattable;
            // This ignores the thread's culture, so 1234.5m is always "1234.5" and never "1234,5".
            return formattable != null ? formattable.ToString(null, CultureInfo.InvariantCulture) : value.ToString();
        }

        static string ElementName(Type type)
        {
            var xelement = type.GetTypeInfo().GetCustomAttribute<XElementAttribute>();
            if (xelement != null && xelement.Name != null)
            {
                return xelement.Name;
            }
            var name = type.Name;
            // A generic type's name carries its arity after a backtick, so "List`1" becomes
            // "list".
            var tick = name.IndexOf('`');
            return (tick < 0 ? name : name.Substring(0, tick)).ToLowerInvariant();
        }

        static string MemberName(PropertyInfo property)
        {
            var xattribute = property.GetCustomAttribute<XAttributeAttribute>();
            var xelement = property.GetCustomAttribute<XElementAttribute>();
            // An XAttribute name wins over an XElement name. Unlike ElementName, names given in
            // attributes are lower-cased too, so "RefID" is written as "refid".
            return ((xattribute != null ? xattribute.Name : null) ?? (xelement != null ? xelement.Name : null) ?? property.Name).ToLowerInvariant();
        }

        /// <summary>
        /// Every instance property, public or not, the most derived one where a name repeats.
        /// </summary>
        static IEnumerable<PropertyInfo> Properties(Type type)
        {
            // Indexers are left out, since GetValue without index arguments would throw for them.
            return type.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .Where(p => p.GetIndexParameters().Length == 0 && p.GetCustomAttribute<XIgnoreAttribute>() == null)
                .GroupBy(p => p.Name)
                .Select(g => g.First());
        }

        static bool IsSimple(Type type)
        {
            // A nullable type counts as simple when its underlying type does. A Field counts as
            // simple, so it is written as one text element.
            type = Nullable.GetUnderlyingType(type) ?? type;
            return type.GetTypeInfo().IsPrimitive || type.GetTypeInfo().IsEnum || type == typeof(string) || type == typeof(decimal)
                || type == typeof(DateTime) || type == typeof(DateTimeOffset) || type == typeof(Guid)
                || typeof(IField).GetTypeInfo().IsAssignableFrom(type.GetTypeInfo());
        }

        static void WriteMembers(XElement element, object obj)
        {
            foreach (var property in Properties(obj.GetType()))
            {
                // A property with no getter, public or not, has nothing to write.
                if (property.GetGetMethod(true) == null) { continue; }
                var value = property.GetValue(obj);
                // A null property is left out, not written empty, so ReadObject leaves it at its
                // default.
                if (value == null) { continue; }
                var name = MemberName(property);
                var xelement = property.GetCustomAttribute<XElementAttribute>();
                var xarray = property.GetCustomAttribute<XArrayAttribute>();

                if (property.GetCustomAttribute<XAttributeAttribute>() != null)
                {
                    // A bool responsestatus is written as "success" or "failure", which is the
                    // form ReadObject reads back.
                    element.SetAttributeValue(name, name == "responsestatus" && value is bool
                        ? ((bool)value ? "success" : "failure")
                        : Format(value));
                }
                else if (value is IEnumerable && property.PropertyType.GetTypeInfo().IsGenericType)
                {
                    // A string is IEnumerable but not a generic type, so it reaches IsSimple
                    // instead. Null items are dropped, and each item is named by its own type.
                    var items = ((IEnumerable)value).Cast<object>().Where(i => i != null).Select(Serialize);
                    // Unless IsNested is set, the items become direct children of this element.
                    // ReadObject reads them back from the same place.
                    element.Add(xarray != null && xarray.IsNested ? new XElement(name, items) : (object)items);
                }
                else if (IsSimple(value.GetType()))
                {
                    var text = Format(value);
                    // Format gives null for a Field with neither expression nor value, and then no
                    // element is written.
                    if (text != null) { element.Add(new XElement(name, text)); }
                }
                else if (value.GetType().GetTypeInfo().GetCustomAttribute<XIgnoreAttribute>() != null)
                {
                    // An object whose type is marked XIgnore has its properties written into this
                    // element with no wrapper of its own.
                    WriteMembers(element, value);
                }
                else if (xelement != null && xelement.Name == null)
                {
                    // This test comes before the RefObject one, so an unnamed XElement sends a
                    // related object in full, named by its own type.
                    element.Add(Serialize(value));
                }
                else if (value is RefObject)
                {
                    // A related object is sent as a reference: Related gives its Name, ID or RefID.
                    var text = value.ToString();
                    if (text != null) { element.Add(new XElement(name, text)); }
                }
                else if (xelement != null)
                {
                    // A named XElement wraps the object, as in <name><type>...</type></name>.
                    element.Add(new XElement(name, Serialize(value)));
                }
                else
                {
                    var child = Serialize(value);
                    // Otherwise the object's own element is renamed to the property name.
                    child.Name = name;
                    element.Add(child);
                }
            }
        }

        static object ReadObject(Type type, XElement element)
        {
            // The type needs a parameterless constructor. It may be non-public.
            var obj = Activator.CreateInstance(type, true);
            var generic = obj as Generic;
            if (generic != null)
            {
                generic.Load(element);
                return generic;
            }
            foreach (var property in Properties(type))
            {
                var name = MemberName(property);
                object value = null;
                if (property.GetCustomAttribute<XAttributeAttribute>() != null)
                {
                    var attribute = element.Attribute(name);
                    // A missing attribute leaves the property as the constructor set it.
                    if (attribute == null) { continue; }
                    // Only "success" gives true; any other text gives false.
                    value = name == "responsestatus" && property.PropertyType == typeof(bool)
                        ? attribute.Value == "success"
                        : ReadValue(property.PropertyType, attribute.Value);
                }
                else if (property.PropertyType != typeof(string) && typeof(IEnumerable).GetTypeInfo().IsAssignableFrom(property.PropertyType.GetTypeInfo())
                         && property.PropertyType.GenericTypeArguments.Length == 1)
                {
                    var xarray = property.GetCustomAttribute<XArrayAttribute>();
                    // A non-nested list is read from this element's own children, matching how
                    // WriteMembers wrote it.
                    var holder = xarray != null && !xarray.IsNested ? element : element.Element(name);
                    if (holder == null) { continue; }
                    // The errors element is left out here because it is read into Errors below.
                    value = ReadList(property.PropertyType, holder.Elements().Where(e => e.Name != "errors"));
                }
                else
                {
                    var child = element.Element(name);
                    if (child == null) { continue; }
                    value = ReadValue(property.PropertyType, child);
                }
                if (value != null)
                {
                    // A property with no setter on any class in the hierarchy is skipped without
                    // error.
                    var setter = FindSetter(type, property.Name);
                    if (setter != null) { setter.Invoke(obj, new[] { value }); }
                }
            }
            var refObject = obj as RefObject;
            var errors = element.Element("errors");
            if (refObject != null && errors != null)
            {
                // A missing number or description element gives null, not an exception.
                refObject.Errors = new ReadOnlyCollection<Error>(errors.Elements("error")
                    .Select(e => new Error((string)e.Element("number"), (string)e.Element("description"))).ToList());
            }
            return obj;
        }

        /// <summary>
        /// Builds a List or ReadOnlyCollection of the items whose element names a type of this
        /// library that fits the list; other objects are read as Generic where the list takes it.
        /// </summary>
        static object ReadList(Type listType, IEnumerable<XElement> elements)
        {
            var itemType = listType.GenericTypeArguments[0];
            var list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(itemType));
            foreach (var child in elements)
            {
                Type type;
                // When a Response result class and another object share an element name,
                // ReplyTypes holds the Response one, because it is ordered first before grouping.
                if (!ReplyTypes.TryGetValue(child.Name.LocalName, out type) || !itemType.GetTypeInfo().IsAssignableFrom(type.GetTypeInfo()))
                {
                    // An element of unknown or unfitting type becomes a Generic where the list
                    // takes one; otherwise the element is dropped.
                    type = itemType.GetTypeInfo().IsAssignableFrom(typeof(Generic).GetTypeInfo()) ? typeof(Generic) : null;
                }
                if (type != null) { list.Add(ReadObject(type, child)); }
            }
            // A List<T> is returned as is where the property's type accepts it, such as IList<T>.
            // Otherwise the list is passed to a constructor of the property's type, such as
            // ReadOnlyCollection<T>(IList<T>).
            return listType.GetTypeInfo().IsAssignableFrom(list.GetType().GetTypeInfo()) ? list : Activator.CreateInstance(listType, list);
        }

        static object ReadValue(Type type, XElement element)
        {
            var info = type.GetTypeInfo();
            if (IsSimple(type))
            {
                return ReadValue(type, element.Value);
            }
            // Abstract types and interfaces cannot be created, so such properties keep their
            // default value.
            if (info.IsAbstract || info.IsInterface || type == typeof(XDocument))
            {
                return null;
            }
            // A RefObject with child elements is read in full. A RefObject with only text is a
            // reference.
            if (element.HasElements || !info.IsSubclassOf(typeof(RefObject)))
            {
                return ReadObject(type, element);
            }
            // A related object sent as a reference: an ID, else a name.
            var related = Activator.CreateInstance(type, true);
            Guid id;
            var core = related as Core;
            var named = related as Related;
            // A Core that is not Related, and whose text is not a Guid, comes back with nothing
            // set.
            if (core != null && Guid.TryParse(element.Value, out id)) { core.ID = id; }
            else if (named != null) { named.Name = element.Value; }
            return related;
        }

        static object ReadValue(Type type, string text)
        {
            var underlying = Nullable.GetUnderlyingType(type);
            if (underlying != null)
            {
                // Empty text gives null for a nullable type, so the property is left unset.
                return text.Length == 0 ? null : ReadValue(underlying, text);
            }
            if (typeof(IField).GetTypeInfo().IsAssignableFrom(type.GetTypeInfo()))
            {
                var field = Activator.CreateInstance(type);
                // The Field type must be generic, with its value type as the first argument, and
                // must have a public parameterless constructor.
                type.GetRuntimeProperty("Value").SetValue(field, ReadValue(type.GenericTypeArguments[0], text));
                return field;
            }
            if (type == typeof(string)) { return text; }
            if (type.GetTypeInfo().IsEnum)
            {
                return typeof(EnumConverter).GetRuntimeMethod("GetEnumValue", new[] { typeof(string) })
                    .MakeGenericMethod(type).Invoke(null, new object[] { text });
            }
            // Anything other than "1", "true" in any case, or "success" reads as false, not as an
            // error.
            if (type == typeof(bool)) { return text == "1" || text.Equals("true", StringComparison.OrdinalIgnoreCase) || text == "success"; }
            // Text that is not a Guid throws FormatException.
            if (type == typeof(Guid)) { return Guid.Parse(text); }
            if (type == typeof(DateTime)) { return DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind); }
            if (type == typeof(DateTimeOffset)) { return DateTimeOffset.Parse(text, CultureInfo.InvariantCulture); }
            // Other types go through Convert in the invariant culture, so "1.5" reads as 1.5 for a
            // double. Text that cannot be read throws.
            return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The setter of a property, found on the class that declares one, since an override may
        /// leave it out and a private setter is not seen from a derived class.
        /// </summary>
        static MethodInfo FindSetter(Type type, string name)
        {
            // The search walks from the type itself toward object, so the most derived setter is
            // used.
            for (var t = type; t != null; t = t.GetTypeInfo().BaseType)
            {
                var property = t.GetProperty(name, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                var setter = property != null ? property.GetSetMethod(true) : null;
                if (setter != null) { return setter; }
            }
            return null;
        }
    }
}
