/*
 * Exposes a growable list through both the generic IList<T> and the non-generic IList, and
 * forwards every member to one private List<T>. All members are explicit interface
 * implementations, so callers must hold the object as IList<T>, ICollection<T>, IList or
 * ICollection to use them; apart from its constructors the class has no public members. Items stay
 * at the positions callers give them, and no member here reorders them.
 */
using System;
using System.Collections.Generic;

using System.Collections;

namespace Jalbeno.Framework
{
    /// <summary>
    /// A list that wraps a List[T] and implements the generic and non-generic list interfaces explicitly.
    /// </summary>
    public class SortedList<T> : IList<T>, IList
    {
        /// <summary>
        /// This is the only storage, and both interface views read and write this one list, so an
        /// item added through IList is also seen through IList&lt;T&gt;, and the reverse.
        /// </summary>
        private List<T> m_innerList;

        /// <summary>
        /// Creates a new, empty list.
        /// </summary>
        public SortedList()
        {
            m_innerList = new List<T>();
        }

        /// <summary>
        /// Creates a new, empty list, initial capacity is set to "capacity".
        /// </summary>
        public SortedList(int capacity)
        {
            // A negative capacity makes List<T> throw ArgumentOutOfRangeException.
            m_innerList = new List<T>(capacity);
        }
        #region ILIST
        T IList<T>.this[int index]
        {
            get {
                // An index below zero or at or above Count makes List<T> throw
                // ArgumentOutOfRangeException.
                return m_innerList[index];
            }
            set {
                m_innerList[index] = value;
            }
        }

        int ICollection<T>.Count
        {
            get { return m_innerList.Count; }
        }

        bool ICollection<T>.IsReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// Both views report a writable list that can grow, which matches forwarding to a
        /// List&lt;T&gt;.
        /// </summary>
        bool IList.IsFixedSize
        {
            get { return false; }
        }

        bool IList.IsReadOnly
        {
            get { return false; }
        }

        object IList.this[int index]
        {
            get {
                // This goes through the non-generic view of List<T>, which checks the object's
                // type at run time; a value that is not a T makes the setter throw
                // ArgumentException.
                return ((IList)m_innerList)[index];
            }
            set {
                ((IList)m_innerList)[index] = value;
            }
        }

        int ICollection.Count
        {
            get { return m_innerList.Count; }
        }

        bool ICollection.IsSynchronized
        {
            get { return false; }
        }

        object ICollection.SyncRoot
        {
            get { return ((IList)m_innerList).SyncRoot; }
        }

        int IList<T>.IndexOf(T item)
        {
            return m_innerList.IndexOf(item);
        }

        void IList<T>.Insert(int index, T item)
        {
            m_innerList.Insert(index, item);
        }

        void IList<T>.RemoveAt(int index)
        {
            m_innerList.RemoveAt(index);
        }

        void ICollection<T>.Add(T item)
        {
            m_innerList.Add(item);
        }

        void ICollection<T>.Clear()
        {
            m_innerList.Clear();
        }

        bool ICollection<T>.Contains(T item)
        {
            return m_innerList.Contains(item);
        }

        void ICollection<T>.CopyTo(T[] array, int arrayIndex)
        {
            m_innerList.CopyTo(array, arrayIndex);
        }

        bool ICollection<T>.Remove(T item)
        {
            return m_innerList.Remove(item);
        }


        IEnumerator<T> IEnumerable<T>.GetEnumerator()
        {
            return ((IEnumerable<T>)m_innerList).GetEnumerator();
        }

        System.Collections.IEnumerator IEnumerable.GetEnumerator()
        {
            return ((IEnumerable)m_innerList).GetEnumerator();
        }


        int IList.Add(object value)
        {
            // Returns the index where the value was stored, which is the previous Count; for
            // example, 3 for a list that held three items.
            return ((IList)m_innerList).Add(value);
        }


        void IList.Clear()
        {
            m_innerList.Clear();
        }

        bool IList.Contains(object value)
        {
            return ((IList)m_innerList).Contains(value);
        }

        int IList.IndexOf(object value)
        {
            return ((IList)m_innerList).IndexOf(value);
        }

        void IList.Insert(int index, object value)
        {
            ((IList)m_innerList).Insert(index, value);
        }

        void IList.Remove(object value)
        {
            ((IList)m_innerList).Remove(value);
        }

        void IList.RemoveAt(int index)
        {
            ((IList)m_innerList).RemoveAt(index);
        }

        void ICollection.CopyTo(Array array, int index)
        {
            ((ICollection)m_innerList).CopyTo(array, index);
        }
        #endregion
    }
}
