/*
 * Keeps items in ascending order by the default comparer of T, so lookups, removals and insertions
 * all run a binary search over the backing list. The constructors establish that order, Add finds
 * each item's slot, and the indexer setter re-adds a value rather than placing it. The non-generic
 * IList members cast to T and forward to the generic ones.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Jalbeno.Framework.Collections
{
    /// <summary>
    /// Represents a statically sorted collection (temporary statically sorted)
    /// </summary>
    /// <exception cref="InvalidOperationException">When the type inside the list does not support sorting with IComparable</exception>
    public class SortedList<T> : IList<T>, IList
    {
        /// <summary>
        /// Must stay sorted at all times, since every BinarySearch call on it assumes so and would
        /// otherwise miss items.
        /// </summary>
        private List<T> m_list;
        public SortedList(ICollection<T> data)
        {
            // OrderBy and BinarySearch both use the default comparer of T, so the order built here
            // matches later searches.
            m_list = data.OrderBy(n => n).ToList();
        }

        public SortedList()
        {
            m_list = new List<T>();
        }

        public int IndexOf(T item)
        {
            // With duplicates the match may be any of the equal items, not necessarily the first.
            int index = m_list.BinarySearch(item);
            if (index >= 0)
                return index;
            return -1;
        }
        public void Insert(int index, T item)
        {
            throw new NotImplementedException("Cannot insert at index; must preserve order.");
        }
        public void Insert(int index, object value)
        {
            throw new NotImplementedException();
        }
        public void Remove(object value)
        {
            Remove((T)value);
        }
        public bool Remove(T item)
        {
            int index = m_list.BinarySearch(item);
            if (index < 0)
                return false;

            // Only one item is removed even when equal duplicates exist.
            m_list.RemoveAt(index);
            return true;
        }
        public void RemoveAt(int index)
        {
            m_list.RemoveAt(index);
        }

        object IList.this[int index]
        {
            get => this[index];
            set => this[index] = (T)value;
        }

        public T this[int index]
        {
            get => m_list[index];
            set
            {
                // The value lands at its sorted place, not at index: setting index 0 of [1, 3, 5]
                // to 4 gives [3, 4, 5].
                m_list.RemoveAt(index);
                Add(value);
            }
        }

        public void Add(T item)
        {
            int index = m_list.BinarySearch(item);
            // A miss gives the complement of the next larger item's index: adding 4 to [1, 3, 5]
            // yields ~2, so 4 is inserted at 2.
            if (index < 0)
                index = ~index;

            m_list.Insert(index, item);
        }

        public int Add(object value)
        {
            // Add(T) inserts where this same search points, so that is the index returned.
            int index = m_list.BinarySearch((T)value);
            Add((T)value);
            return index < 0 ? ~index : index;
        }

        public void Clear()
        {
            m_list.Clear();
        }
        public int IndexOf(object value)
        {
            return IndexOf((T)value);
        }
        public bool Contains(T item)
        {
            return m_list.BinarySearch(item) >= 0;
        }
        public bool Contains(object value)
        {
            return Contains((T)value);
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            m_list.CopyTo(array, arrayIndex);
        }
        public void CopyTo(Array array, int index)
        {
            ((ICollection)m_list).CopyTo(array, index);
        }

        public int Count => m_list.Count;

        public object SyncRoot { get; }
        public bool IsSynchronized { get; }

        public bool IsReadOnly => false;
        public bool IsFixedSize => false;

        public IEnumerator<T> GetEnumerator()
        {
            return m_list.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return m_list.GetEnumerator();
        }
    }
}
