using System.Collections.Generic;


namespace Jalbeno.Framework.C5
{
    /// <summary>
    /// A list that keeps the insertion order, holds no duplicates and finds its items by hash.
    /// </summary>
    /// <typeparam name="T">The type of the items.</typeparam>
    public class HashedArrayList<T>
    {
        private readonly List<T> m_items;
        /// <summary>
        /// Maps each item to its position in m_items.
        /// </summary>
        private readonly Dictionary<T, int> m_indices;

        public HashedArrayList() : this(0) { }

        public HashedArrayList(int capacity) {
            m_items = new List<T>(capacity);
            m_indices = new Dictionary<T, int>(capacity);
        }

        /// <summary>
        /// Gets the number of items in this list.
        /// </summary>
        public int Count {
            get { return m_items.Count; }
        }

        /// <summary>
        /// Gets the item at "index".
        /// </summary>
        public T this[int index] {
            get { return m_items[index]; }
        }

        /// <summary>
        /// Gets the position of "item", or -1 if this list does not hold it (or it is null).
        /// </summary>
        public int IndexOf(T item) {
            int index;
            if (item == null || !m_indices.TryGetValue(item, out index)) {
                return -1;
            }
            return index;
        }

        /// <summary>
        /// Determines whether this list holds "item".
        /// </summary>
        public bool Contains(T item) {
            return IndexOf(item) >= 0;
        }

        /// <summary>
        /// Appends the items in their order; an item this list already holds is skipped.
        /// </summary>
        public void AddAll<U>(IEnumerable<U> items) where U : T {
            foreach (U item in items) {
                if (!m_indices.ContainsKey(item)) {
                    m_indices.Add(item, m_items.Count);
                    m_items.Add(item);
                }
            }
        }
    }
}
