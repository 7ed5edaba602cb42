/*
 * Pooled holder for one received frame's buffer: PacketParser fills it, and NetworkSession reads
 * it and then releases it to ObjectPool. ResetState only forgets the buffer, while Reset returns
 * it to the buffer pool.
 */
namespace Effects
{
    public sealed class PacketData : Game.Core.PoolableBase
    {
        private Game.Core.PooledByteBuffer data;

        public PacketData()
        {
            data = null;
        }

        public PacketData(Game.Core.PooledByteBuffer buffer)
        {
            Initialize(buffer);
        }

        public Game.Core.PooledByteBuffer GetData()
        {
            return data;
        }

        public void ResetState()
        {
            data = null;
        }

        public void Initialize(Game.Core.PooledByteBuffer buffer)
        {
            data = buffer;
        }

        public void Reset()
        {
            Game.Core.PooledByteBuffer.Return(ref data);
        }
    };
}
