/*
 * Base for four function types that each carry a list of objects and differ only by their type,
 * since Create, Delete, Update and Upsert add no members. Because Alter has Add and implements
 * IEnumerable, callers can fill one with collection-initializer syntax, such as new Create { a, b
 * }.
 */
using System.Collections;
using System.Collections.Generic;

namespace TPro3API.Functions
{
    public abstract class Alter : RefObject, IFunction, IEnumerable<RefObject>
    {
        /// <summary>
        /// Internal, so only types in this assembly can derive. The list starts empty so that Add
        /// and AddRange work at once; setting Objects to null would make them throw.
        /// </summary>
        internal Alter()
        {
            Objects = new List<RefObject>();
        }

        [XElement]
        public List<RefObject> Objects { get; set; }

        public void Add(RefObject obj)
        {
            Objects.Add(obj);
        }

        public void AddRange(IEnumerable<RefObject> objs)
        {
            Objects.AddRange(objs);
        }

        public IEnumerator<RefObject> GetEnumerator()
        {
            return Objects.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public sealed class Create : Alter { }

    public sealed class Delete : Alter { }

    public sealed class Update : Alter { }

    public sealed class Upsert : Alter { }
}
