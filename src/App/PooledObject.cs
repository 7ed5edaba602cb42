namespace App
{
    /// <summary>
    /// Pooling objects.
    /// </summary>
    public abstract class PooledObject
    {
        /// <summary>
        /// The actions which must be done when a object is alloc from pool. 
        /// </summary>
        public abstract void OnTakenFromPool();

        /// <summary>
        /// The actions which must be done befor a object is free to pool.
        /// </summary>
        public abstract void ResetForPool();
    }
}
