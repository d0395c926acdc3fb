/*
 * A table definition's gateway plus restrict, read, create, update and delete flags; the protected
 * Gateway setter acts as private in this sealed class.
 */
namespace TPro3API.Objects.Definition
{
    public sealed class TableObject : Related
    {

        public Gateway Gateway { get; protected set; }

        public Field<bool> RestrictEntity { get; set; }
        public Field<bool> Read { get; set; }
        public Field<bool> Create { get; set; }
        public Field<bool> Update { get; set; }
        public Field<bool> Delete { get; set; }    

    }

}
