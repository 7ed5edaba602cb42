/*
 * Pooled read position over a byte buffer tagged with a channel number. Position moves through the
 * buffer, and IsAtEnd reports when it has reached the buffer's length. ResetState only drops the
 * buffer reference, while Reset also returns the buffer to its pool.
 */
using System;

namespace Effects
{
    public sealed class PacketCursor : Game.Core.PoolableBase
    {
        public int Channel;
        public Game.Core.PooledByteBuffer Buffer;

        public int Position;

        public PacketCursor()
        {
            Channel = 0;
            Buffer = null;

            Position = 0;
        }

        public PacketCursor(int channel, Game.Core.PooledByteBuffer buffer)
        {
            Channel = channel;
            Buffer = buffer;

            Position = 0;
        }

        public bool IsAtEnd()
        {
            // Needs a buffer to be set, because ResetState and Reset leave Buffer null.
            return Position >= Buffer.GetLength();
        }

        public void ResetState()
        {
            Channel = 0;
            Buffer = null;

            SetPosition(0);
        }


        public void Initialize(int channel, Game.Core.PooledByteBuffer buffer)
        {
            Channel = channel;
            Buffer = buffer;

            Position = 0;
        }


        public void Reset()
        {
            Channel = 0;
            Game.Core.PooledByteBuffer.Return(ref Buffer);

            SetPosition(0);
        }

        public int GetChannel()
        {
            return Channel;
        }

        public Game.Core.PooledByteBuffer GetBuffer()
        {
            return Buffer;
        }

        public int GetPosition()
        {
            return Position;
        }

        public void SetPosition(int position)
        {
            Position = position;
        }
    };
}
