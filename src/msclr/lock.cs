/*
 * Lets a using block hold an object's monitor. Dispose exits it and clears the field, so a second
 * Dispose does nothing.
 */
using System;
using System.Threading;

namespace msclr
{
    /// <summary>
    /// Holds the object's monitor from construction until Dispose.
    /// </summary>
    internal sealed class @lock : IDisposable
    {
        private object m_object;

        public @lock(object _object)
        {
            m_object = _object;
            Monitor.Enter(m_object);
        }

        public void Dispose()
        {
            if (m_object != null)
            {
                Monitor.Exit(m_object);
                m_object = null;
            }
        }
    }
}
