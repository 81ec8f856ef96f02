/*
 * Wraps a HashedArrayList as a read-only ICollection. Count, lookup, copying and enumeration read
 * the wrapped list at call time, so later changes to it show through. Add, Clear and Remove always
 * throw NotSupportedException.
 */
using System;
using System.Collections;
using System.Collections.Generic;


namespace Jalbeno.Framework.C5
{
    /// <summary>
    /// A read-only view of a HashedArrayList: it reads the list itself, and every change throws NotSupportedException.
    /// </summary>
    /// <typeparam name="T">The type of the items.</typeparam>
    public class GuardedList<T> : ICollection<T>
    {
        private readonly HashedArrayList<T> m_list;

        public GuardedList(HashedArrayList<T> list) {
            m_list = list;
        }

        public int Count {
            get { return m_list.Count; }
        }

        public bool IsReadOnly {
            get { return true; }
        }

        public bool Contains(T item) {
            return m_list.Contains(item);
        }

        /// <summary>
        /// Has no bounds check: an array too short after arrayIndex throws partway through, with
        /// the earlier slots already written.
        /// </summary>
        public void CopyTo(T[] array, int arrayIndex) {
            for (int i = 0; i < m_list.Count; i++) {
                array[arrayIndex + i] = m_list[i];
            }
        }

        /// <summary>
        /// Reads Count on each step, so an item added to the wrapped list during enumeration is
        /// yielded too.
        /// </summary>
        public IEnumerator<T> GetEnumerator() {
            for (int i = 0; i < m_list.Count; i++) {
                yield return m_list[i];
            }
        }

        IEnumerator IEnumerable.GetEnumerator() {
            return GetEnumerator();
        }

        public void Add(T item) {
            throw new NotSupportedException();
        }

        public void Clear() {
            throw new NotSupportedException();
        }

        public bool Remove(T item) {
            throw new NotSupportedException();
        }
    }
}
