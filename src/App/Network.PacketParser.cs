/*
 * Cuts one length-prefixed frame from a receive segment. The first two bytes give the frame size
 * including themselves, and a complete frame is copied into a rented buffer inside a pooled
 * PacketData. Null means the frame is incomplete or its size is zero.
 */
using System;
using UnityEngine;


namespace App
{
    public static class PacketParser
    {
        public static Effects.PacketData ParseSegment(ArraySegment<byte> segment)
        {
            if (segment.Count < 2)
            {
                return null;
            }

            ushort size = (ushort)ByteCodec.ToInt16(segment.Array, segment.Offset);

            // A prefix of 600 with only 400 bytes available returns null so the caller can wait
            // for more data.
            if (size > segment.Count)
            {
                return null;
            }

            if (size < 1)
            {
                Debug.LogErrorFormat(Localization.StringTable.ibs(), segment.Count, segment.Offset, size);
                return null;
            }

            Game.Core.PooledByteBuffer buffer = Game.Core.PooledByteBuffer.Rent(size);
            System.Buffer.BlockCopy(segment.Array, segment.Offset, (byte[])buffer, 0, size);

            Effects.PacketData packet = Game.Core.ObjectPool<Effects.PacketData>.Spawn();
            packet.Initialize(buffer);
            return packet;
        }
    }
}
