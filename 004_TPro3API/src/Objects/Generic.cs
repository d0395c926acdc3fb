/*
 * Holds an object whose fields live in a name-keyed dictionary instead of typed properties.
 * Subclass properties can call GetFieldValue and SetFieldValue without a name, because
 * CallerMemberName supplies the property's own name. Load fills the dictionary and object name
 * from an XML element, and ToXml writes them back as one child element per entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml.Linq;

namespace TPro3API.Objects
{
    public class Generic : RefObject
    {
        private string _objectname;
        /// <summary>
        /// SetFieldValue writes lowercase keys; Load stores element names as written, while every
        /// lookup lowercases its key first.
        /// </summary>
        private Dictionary<string, object> _fields = new Dictionary<string, object>();

        /// <summary>
        /// The no-arg constructor is for internal use only
        /// </summary>
        internal Generic()
        {
            //use the name of the class for the object name
            _objectname = this.GetType().Name.ToLower();
        }

        public Generic(string objectName) { _objectname = objectName; }

        /// <summary>
        /// A getter named Amount looks up amount; a missing key gives default(T), and a stored "42"
        /// read as int becomes 42 through Convert.ChangeType.
        /// </summary>
        public T GetFieldValue<T>([CallerMemberName] string propertyname = "")
        {
            propertyname = propertyname.ToLower();
            if (!_fields.ContainsKey(propertyname))
            {
                return default(T);
            }
            return (T)Convert.ChangeType(_fields[propertyname], typeof(T));
        }

        public void SetFieldValue<T>(T value, [CallerMemberName] string propertyname = "")
        {
            propertyname = propertyname.ToLower();
            if (_fields.ContainsKey(propertyname))
            {
                _fields[propertyname] = value;
                return;
            }
            _fields.Add(propertyname, value);
        }

        internal T GetEnumField<T>([CallerMemberName] string field = "")
        {
            string value = GetRelationshipField(field);
            return (value == null ? default(T) : EnumConverter.GetEnumValue<T>(value));
        }

        internal string GetRelationshipField([CallerMemberName] string field = "")
        {
            // Relationships send IDs and Names. Returns the ID always if it is available.
            field = field.ToLower();
            // For field Status with status.id stored as 3, the result is "3" even if status.name
            // is also present; with neither key, the plain status key is read, or null.
            if (_fields.ContainsKey(field + ".id")) { return Convert.ToString(_fields[field + ".id"]); }
            else if(_fields.ContainsKey(field + ".name")) { return GetFieldValue<string>(field + ".name"); }
            return GetFieldValue<string>(field);
        }

        internal XElement ToXml()
        {
            XElement element = new XElement(_objectname);
            if (RefName != null) { element.Add(new XElement("refname", RefName)); }
            // Every stored value goes through ToString; a null value gives an empty element.
            element.Add(_fields.Select(f => new XElement(f.Key.ToLower(), Convert.ToString(f.Value))));
            return element;
        }

        internal void Load(XElement element)
        {
            this._objectname = element.Name.ToString();
            foreach (XElement field in element.Elements())
            {
                // Dictionary.Add throws on a repeated child name, or if Load runs on an instance
                // that already holds that key.
                _fields.Add(field.Name.ToString(), field.Value);
            }
        }

    }
}
