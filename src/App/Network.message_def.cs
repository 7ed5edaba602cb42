/*
 * Wire headers laid out sequentially with Pack = 1, so Marshal maps them byte for byte onto
 * network buffers: PacketHeader is 4 bytes and MessageHeader 10. A packet is at most 512 bytes,
 * made of 4 header bytes, 10 message-header bytes and up to 498 body bytes. MessageHeader.Flags
 * packs four fields into one ushort: fragmented in bit 15, compressed in bit 14, priority in bits
 * 12–13 and sequence in bits 0–11. Each setter keeps every bit outside its own field.
 */
using System;
using System.Net.Sockets;
using System.Runtime.InteropServices;
namespace App
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    [Serializable()]
    public struct PacketHeader
    {
        /// <summary>
        /// 512 = 4 + 10 + 498, matching the limits in MessageHeader.
        /// </summary>
        public const int MaxPacketSize = 512;
        public const int HeaderSize = 4;
        public ushort TotalLength;
        public ushort ChunkCount;
        public int GetBodyLength()
        {
            // TotalLength 512 gives 508. A TotalLength below 4 gives a negative result.
            return TotalLength - HeaderSize;
        }
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    [Serializable()]
    public struct MessageHeader
    {
        public const ushort HeaderSize = 10;
        /// <summary>
        /// 508 = 10-byte header + 498-byte body.
        /// </summary>
        public const ushort MaxFrameSize = 508;
        public const ushort MaxSinglePacketSize = 498;
        public PayloadHeader Payload;
        public ushort MessageId;//ID
        public ushort Reserved;//SubID
        public ushort Flags;//标志位//1是否压缩//1是否算法层分包//2加密类型//12预留
        public bool GetFragmented()
        {
            return ((Flags >> 15) == 0) ? false : true;
        }
        public void SetFragmented(bool value)
        {
            if (value) Flags |= 0x8000;
            else Flags &= 0x7FFF;
        }
        public bool GetCompressed()
        {
            return (((Flags >> 14) & 0x1) == 0) ? false : true;
        }
        public void SetCompressed(bool value)
        {
            if (value) Flags |= 0x4000;
            else Flags &= 0xBFFF;
        }
        public int GetPriority()
        {
            return (Flags >> 12) & 0x3;
        }
        /// <summary>
        /// Keeps bits 14–15 and 0–11 and puts the low two bits of value in 12–13. For example,
        /// Flags 0x8005 with value 2 gives 0x8000 | 0x2000 | 0x0005 = 0xA005, and value 5 is stored
        /// as 1.
        /// </summary>
        public void SetPriority(int value)
        {
            int priorityBits = (value & 0x3) << 12;
            int highBits = (Flags >> 14) << 14;
            int lowBits = Flags & 0x0FFF;
            Flags = (ushort)(lowBits | priorityBits | highBits);
        }
        public int GetSequence()
        {
            return Flags & 0x0FFF;
        }
        public void SetSequence(int value)
        {
            // Keeps twelve bits, as GetSequence reads.
            int sequenceBits = value & 0x0FFF;
            // Keeps bits 12–15, so Flags 0xA005 with sequence 0x123 becomes 0xA123.
            int highBits = (Flags >> 12) << 12;
            Flags = (ushort)(highBits | sequenceBits);
        }
        public int GetPayloadLength()
        {
            // Payload.Length covers the header too, so 508 gives a 498-byte body.
            return Payload.Length - HeaderSize;
        }
    }
}
