// Stand-in for the old synchronous Apache Thrift C# library (namespace Thrift.Collections):
// THashSet and the TCollections helpers that the generated structs call.
using System.Collections;
using System.Collections.Generic;

namespace Thrift.Collections
{
    /// <summary>Lets TCollections compare and hash sets without regard to order.</summary>
    internal interface IUnordered
    {
        int Count { get; }
        bool ContainsItem(object item);
    }

    public class THashSet<T> : ICollection<T>, IUnordered
    {
        private readonly HashSet<T> set;

        public THashSet()
        {
            set = new HashSet<T>();
        }

        public THashSet(IEnumerable<T> items)
        {
            set = new HashSet<T>(items);
        }

        public int Count => set.Count;
        public bool IsReadOnly => false;
        public void Add(T item) => set.Add(item);
        public void Clear() => set.Clear();
        public bool Contains(T item) => set.Contains(item);
        public void CopyTo(T[] array, int arrayIndex) => set.CopyTo(array, arrayIndex);
        public bool Remove(T item) => set.Remove(item);
        public IEnumerator<T> GetEnumerator() => set.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => set.GetEnumerator();
        bool IUnordered.ContainsItem(object item) => item is T t && set.Contains(t);
    }

    public static class TCollections
    {
        /// <summary>Element by element, in enumeration order; nested collections are compared the same way.</summary>
        public static bool Equals(IEnumerable first, IEnumerable second)
        {
            if (first == null && second == null)
                return true;
            if (first == null || second == null)
                return false;
            // Two THashSets are equal here when they hold the same items in any order, and
            // GetHashCode sums a set's item hashes. The library's TCollections walks sets in
            // enumeration order like any other collection, so it can call equal sets unequal.
            if (first is IUnordered sa && second is IUnordered sb)
            {
                if (sa.Count != sb.Count)
                    return false;
                foreach (var item in first)
                    if (!sb.ContainsItem(item))
                        return false;
                return true;
            }
            var a = first.GetEnumerator();
            var b = second.GetEnumerator();
            while (true)
            {
                bool hasA = a.MoveNext(), hasB = b.MoveNext();
                if (hasA != hasB)
                    return false;
                if (!hasA)
                    return true;
                if (a.Current is IEnumerable ea && !(a.Current is string) && b.Current is IEnumerable eb)
                {
                    if (!Equals(ea, eb))
                        return false;
                }
                else if (!object.Equals(a.Current, b.Current))
                    return false;
            }
        }

        public static int GetHashCode(IEnumerable enumerable)
        {
            if (enumerable == null)
                return 0;
            int hashcode = 0;
            foreach (var item in enumerable)
            {
                var inner = item as IEnumerable;
                int elementHash = inner != null && !(item is string) ? GetHashCode(inner) : item?.GetHashCode() ?? 0;
                // A set's hash must not depend on its order, so its elements are summed.
                hashcode = enumerable is IUnordered ? unchecked(hashcode + elementHash) : unchecked((hashcode * 397) ^ elementHash);
            }
            return hashcode;
        }
    }
}
