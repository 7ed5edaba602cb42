/*
 * Keeps up to maxCount idle objects in a FIFO queue. Rent dequeues one, or builds a new one when
 * the queue is empty, and then calls OnTakenFromPool. Return resets an item and enqueues it.
 * InitializePool must run before Rent, Return or ClearPool, because the queue is created only
 * there.
 */
namespace App
{
    /// <summary>
    /// Pool manager.
    /// </summary>
    public class ObjectPool<T> where T : PooledObject, new()
    {
        private int maxCount;
        private System.Collections.Generic.Queue<T> pool;

        public ObjectPool(int useMax)
        {
            maxCount = useMax;
        }

        public void InitializePool()
        {
            pool = new System.Collections.Generic.Queue<T>();
        }

        public void ClearPool()
        {
            pool.Clear();
        }

        public void TrimPool()
        {
        }

        public T Rent()
        {
            var queryObject = pool.Count == 0 ? new T() : pool.Dequeue();
            if (null != queryObject)
            {
                queryObject.OnTakenFromPool();
            }

            return queryObject;
        }

        public void Return(T item)
        {
            if (null == item)
            {
                return;
            }

            // With maxCount 10 and ten items queued, a returned item is dropped without
            // ResetForPool being called.
            if (pool.Count >= maxCount)
            {
                return;
            }

            item.ResetForPool();
            pool.Enqueue(item);

        }
    }
}
