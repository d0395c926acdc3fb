/*
 * Base for named objects: adds a Name field to Core and a ToString that falls back through
 * identifiers.
 */
namespace TPro3API.Objects
{
    public abstract class Related : Core
    {
        public Field<string> Name { get; set; }

        internal Related() : base() { }

        /// <summary>
        /// Order: Name's Value when non-empty, else ID when not Guid.Empty, else RefID's text when
        /// RefName is set, else null; e.g. empty Name, empty ID and a RefName give RefID.
        /// </summary>
        override public string ToString()
        {
            if (!string.IsNullOrEmpty(Name) && !string.IsNullOrEmpty(Name.Value)) { return Name.Value; }
            else if (ID != null && ID.Value != System.Guid.Empty)
            {
                return ID.ToString();
            }
            else if (RefName != null && (ID == null || ID.Value == System.Guid.Empty))
            {

                return RefID.ToString();
            }
            return null;
        }

    }
}
