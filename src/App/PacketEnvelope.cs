using System;
using System.Runtime.InteropServices;

namespace App {
    /// <summary>
    /// This enum is byte-sized with no zero member, so a default Flags8 is 0 and has no name.
    /// </summary>
    public enum Flags8 : byte {
        Value1 = 1,
        Value2 = 2
    }

    /// <summary>
    /// Pack = 1 puts Message (the message header) right after Packet (the packet header) with no padding between them.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PacketEnvelope {
        public PacketHeader Packet;
        public MessageHeader Message;
    }
}
