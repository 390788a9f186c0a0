/*
 * Hands out list items one at a time through a shared cursor, so concurrent GetNext callers each
 * get a different item.
 */
using System.Collections.Generic;

namespace ThreadDemo
{
    public class BaseCollection<T> : List<T>
    {
        protected readonly object _lockObj = new object();
        int index = 0;
        public virtual T GetNext()
        {
            T result = default(T);
            lock (_lockObj)
            {
                // Past the end this returns default(T), but an item added later is still served,
                // because Count is reread under the lock.
                if (Count>0 && index < Count)
                {
                    result = base[index];
                    index++;
                }
            }
            return result;
        }

        public new void Add(T item)
        {
            lock (_lockObj)
            {
                base.Add(item);
            }
        }

        public new void Clear()
        {
            lock (_lockObj)
            {
                index = 0;
                base.Clear();
            }
        }
    }
}
