using System;

namespace Jalbeno.Framework
{
    /// <summary>
    /// Is a special event argument class, used for events that should
    /// initiate an action, here "performing work on data" of the type "T.
    /// </summary>
    /// <typeparam name="T">Type of the data.</typeparam>
    public class PerformActionEventArgs<T> : EventArgs
    {
        private T m_data;

        public PerformActionEventArgs(T data)
        {
            m_data = data;
        }

        /// <summary>
        /// Data is then default(T): null for reference types, 0 for numeric types.
        /// </summary>
        public PerformActionEventArgs()
        {
            m_data = default(T);
        }

        /// <summary>
        /// Read-only after construction. If T is a reference type, handlers can still change the
        /// object it refers to.
        /// </summary>
        public T Data
        {
            get
            {
                return m_data;
            }
        }
    }
}
