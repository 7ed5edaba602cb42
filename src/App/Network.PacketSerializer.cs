/*
 * Converts between byte arrays and the packed header structs through Marshal, and builds outgoing
 * wire packets. SerializeMessage wraps a body in a packet header and a message header. Bodies over
 * 498 bytes are first cut into chunks, each with its own FragmentHeader and payload type 128,
 * which NetworkSession rejoins on receipt. NetworkSession uses BytesToStruct to read incoming
 * headers. The BinaryFormatter helpers accept only the header types, through a restricting binder.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.InteropServices;
namespace App
{
    public class PacketSerializer
    {
        public PacketSerializer()
        {

        }
        /// <summary>
        /// Clears packets first. The list then holds pairs of packet-header buffer and message
        /// buffer, because BuildPacket adds the header itself and this method adds the returned
        /// message. It returns true whenever it completes.
        /// </summary>
        public bool SerializeMessage(int messageId, Game.Core.PooledByteBuffer body, List<Game.Core.PooledByteBuffer> packets)
        {
            packets.Clear();
            int length = body.GetLength();
            // 不需要分割
            if (length <= MessageHeader.MaxSinglePacketSize)
            {
                Game.Core.PooledByteBuffer packet = BuildPacket(messageId, 0, body, packets);
                packets.Add(packet);
            }
            else
            {
                // Chunk count is length divided by MaxPayloadSize, rounded up. With a 400-byte
                // payload size, a 1000-byte body gives 2 with a remainder of 200, so 3 chunks.
                int count = length / FragmentHeader.MaxPayloadSize;
                if (length % FragmentHeader.MaxPayloadSize != 0)
                {
                    count++;
                }
                for (int index = 0; index < count; index++)
                {
                    FragmentHeader fragment;
                    fragment = new FragmentHeader();
                    // The cast keeps only the low 16 bits of the body length, as do the Offset and
                    // Length casts below.
                    fragment.TotalLength = (ushort)length;
                    if (index == count - 1)
                    {
                        // Last chunk takes the remainder: 1000 - 2 * 400 = 200.
                        fragment.Length = (ushort)(length - index * FragmentHeader.MaxPayloadSize);
                    }
                    else
                    {
                        fragment.Length = FragmentHeader.MaxPayloadSize;
                    }
                    fragment.Index = (ushort)index;
                    // Offset is the chunk's byte offset in the body; the receiver uses it to tell
                    // when the message is complete.
                    fragment.Offset = (ushort)(index * FragmentHeader.MaxPayloadSize);
                    fragment.Reserved = 0;
                    // Each chunk is the marshalled fragment header followed by the body slice that
                    // starts at Offset.
                    Game.Core.PooledByteBuffer header = ObjectToPooledBuffer(fragment);
                    int headerLength = header.GetLength();
                    int chunkLength = headerLength + fragment.Length;

                    Game.Core.PooledByteBuffer chunk = Game.Core.PooledByteBuffer.Rent(chunkLength);
                    global::System.Array.Copy((byte[])header, 0, (byte[])chunk, 0, headerLength);
                    global::System.Array.Copy((byte[])body, fragment.Offset, (byte[])chunk, headerLength, fragment.Length);

                    // Payload type 128 falls in the receiver's 128–154 fragment range. BuildPacket
                    // copies the bytes, so the header and chunk buffers can be returned right
                    // away.
                    Game.Core.PooledByteBuffer packet = BuildPacket(messageId, 128, (byte[])chunk, chunkLength, packets);
                    Game.Core.PooledByteBuffer.Return(ref header);
                    Game.Core.PooledByteBuffer.Return(ref chunk);
                    packets.Add(packet);
                }
            }
            return true;
        }
        private Game.Core.PooledByteBuffer BuildPacket(int messageId, ushort payloadType, Game.Core.PooledByteBuffer body, List<Game.Core.PooledByteBuffer> packets)
        {
            return BuildPacket(messageId, payloadType, (byte[])body, body.GetLength(), packets);
        }
        /// <summary>
        /// Adds the 4-byte packet header straight to packets and returns the message buffer for the
        /// caller to add, so each header comes before its message. TotalLength is body + 10 + 4: a
        /// 498-byte body gives 512, exactly MaxPacketSize.
        /// </summary>
        private Game.Core.PooledByteBuffer BuildPacket(int messageId, ushort payloadType, byte[] body, int length, List<Game.Core.PooledByteBuffer> packets)
        {
            PacketHeader packetHeader;
            packetHeader = new PacketHeader();
            packetHeader.ChunkCount = 1;
            packetHeader.TotalLength = (ushort)(length + MessageHeader.HeaderSize + PacketHeader.HeaderSize);
            Game.Core.PooledByteBuffer packetHeaderBuffer = ObjectToPooledBuffer(packetHeader);

            packets.Add(packetHeaderBuffer);

            MessageHeader messageHeader;
            messageHeader = new MessageHeader();
            // Length covers the message header and the body, so 498 gives 508.
            messageHeader.Payload = new PayloadHeader() { Type = payloadType, Length = (ushort)(MessageHeader.HeaderSize + length) };
            // Message id is truncated to 16 bits, the same width the receiver reads.
            messageHeader.MessageId = (ushort)messageId;
            messageHeader.Reserved = 0;
            messageHeader.Flags = 0;
            Game.Core.PooledByteBuffer messageHeaderBuffer = ObjectToPooledBuffer(messageHeader);
            int headerLength;
            headerLength = messageHeaderBuffer.GetLength();

            Game.Core.PooledByteBuffer packet = Game.Core.PooledByteBuffer.Rent(headerLength + length);
            global::System.Array.Copy((byte[])messageHeaderBuffer, 0, (byte[])packet, 0, headerLength);
            global::System.Array.Copy(body, 0, (byte[])packet, headerLength, length);
            Game.Core.PooledByteBuffer.Return(ref messageHeaderBuffer);

            return packet;
        }
        /// <summary>
        /// Reads the packet header, then walks ChunkCount chunks. Each chunk is sized by the Length
        /// in its leading payload header, which includes its 10-byte message header, and offset
        /// advances by that Length.
        /// </summary>
        public ParsedMessage DeserializeMessage(byte[] data)
        {
            ParsedMessage message;
            message = new ParsedMessage();
            int headerSize = PacketHeader.HeaderSize;


            Game.Core.PooledByteBuffer headerBuffer = Game.Core.PooledByteBuffer.Rent(headerSize);
            global::System.Array.Copy(data, 0, (byte[])headerBuffer, 0, headerSize);

            PacketHeader header = (PacketHeader)BytesToStruct((byte[])headerBuffer, typeof(PacketHeader));
            Game.Core.PooledByteBuffer.Return(ref headerBuffer);
            int offset = headerSize;
            // Each chunk's Length is read from its leading 4-byte payload header.
            for (int index = 0; index < header.ChunkCount; index++)
            {
                int payloadHeaderSize = 4;

                Game.Core.PooledByteBuffer payloadHeaderBuffer = Game.Core.PooledByteBuffer.Rent(payloadHeaderSize);
                global::System.Array.Copy(data, offset, (byte[])payloadHeaderBuffer, 0, payloadHeaderSize);

                PayloadHeader payloadHeader = (PayloadHeader)BytesToStruct((byte[])payloadHeaderBuffer, typeof(PayloadHeader));
                Game.Core.PooledByteBuffer.Return(ref payloadHeaderBuffer);

                int chunkLength = payloadHeader.Length;
                Game.Core.PooledByteBuffer chunk = Game.Core.PooledByteBuffer.Rent(chunkLength);
                global::System.Array.Copy(data, offset, (byte[])chunk, 0, chunkLength);
                global::System.Array.Copy(data, offset + MessageHeader.HeaderSize, (byte[])chunk, 0, chunkLength - MessageHeader.HeaderSize);
                offset += chunkLength;
                Game.Core.PooledByteBuffer.Return(ref chunk);
            }
            return message;
        }
        /// <summary>
        /// Pins a managed array of Marshal.SizeOf bytes and marshals the struct straight into it.
        /// With Pack = 1 the size is the exact wire size, for example 4 for PacketHeader.
        /// </summary>
        public byte[] StructToBytes<T0>(T0 value) where T0 : struct
        {
            int size = global::System.Runtime.InteropServices.Marshal.SizeOf(typeof(T0));

            byte[] bytes = new byte[size];

            GCHandle handle = GCHandle.Alloc(bytes, GCHandleType.Pinned);
            Marshal.StructureToPtr(value, handle.AddrOfPinnedObject(), false);
            handle.Free();
            return bytes;
        }
        /// <summary>
        /// Marshals through a temporary unmanaged block that the finally frees even if
        /// StructureToPtr throws. Marshal.SizeOf throws for values that cannot be marshalled.
        /// </summary>
        public byte[] ObjectToBytes(object value)
        {
            int size = global::System.Runtime.InteropServices.Marshal.SizeOf(value);
            IntPtr pointer = Marshal.AllocHGlobal(size);
            try
            {
                Marshal.StructureToPtr(value, pointer, false);
                byte[] bytes = new byte[size];
                Marshal.Copy(pointer, bytes, 0, size);
                return bytes;
            }
            finally
            {
                Marshal.FreeHGlobal(pointer);
            }
        }
        /// <summary>
        /// Same marshalling into a rented buffer. The caller owns the result and returns it, as
        /// BuildPacket and SerializeMessage do.
        /// </summary>
        public Game.Core.PooledByteBuffer ObjectToPooledBuffer(object value)
        {
            int size = global::System.Runtime.InteropServices.Marshal.SizeOf(value);
            IntPtr pointer = Marshal.AllocHGlobal(size);
            try
            {
                Marshal.StructureToPtr(value, pointer, false);
                Game.Core.PooledByteBuffer buffer = Game.Core.PooledByteBuffer.Rent(size);
                Marshal.Copy(pointer, (byte[])buffer, 0, size);
                return buffer;
            }
            finally
            {
                Marshal.FreeHGlobal(pointer);
            }
        }
        /// <summary>
        /// Copies the first length bytes into a fresh stream and rewinds it before deserializing,
        /// so the binder check applies to that prefix only.
        /// </summary>
        public object DeserializeBinary(byte[] data, int length)
        {
            MemoryStream stream = new MemoryStream();
            BinaryFormatter formatter = new BinaryFormatter();
            formatter.Binder = new PacketTypeBinder();
            stream.Write(data, 0, length);
            stream.Position = 0;
            return formatter.Deserialize(stream);
        }
        public object DeserializeBinaryStream(byte[] data)
        {
            MemoryStream stream = new MemoryStream(data);
            BinaryFormatter formatter = new BinaryFormatter();
            formatter.Binder = new PacketTypeBinder();
            object result = formatter.Deserialize(stream);
            stream.Close();
            return result;
        }
        /// <summary>
        /// Copies exactly Marshal.SizeOf(type) bytes from the start of data, and Marshal.Copy
        /// throws when data is shorter. NetworkSession checks lengths before calling it for that
        /// reason.
        /// </summary>
        public object BytesToStruct(byte[] data, Type type)
        {
            int size = global::System.Runtime.InteropServices.Marshal.SizeOf(type);
            IntPtr pointer = Marshal.AllocHGlobal(size);

            try
            {
                Marshal.Copy(data, 0, pointer, size);
                return Marshal.PtrToStructure(pointer, type);
            }
            finally
            {
                Marshal.FreeHGlobal(pointer);
            }
        }
        /// <summary>
        /// Caller picks the byte count, which must be at least the marshalled size of type, because
        /// PtrToStructure reads that many bytes from the block.
        /// </summary>
        public object BytesToStructSized(byte[] data, Type type, int size)
        {
            IntPtr pointer = Marshal.AllocHGlobal(size);
            try
            {
                Marshal.Copy(data, 0, pointer, size);
                return Marshal.PtrToStructure(pointer, type);
            }
            finally
            {
                Marshal.FreeHGlobal(pointer);
            }
        }

        /// <summary>
        /// Allows only the six packet types. A name that does not resolve, or resolves to anything
        /// else, throws SerializationException and stops deserialization.
        /// </summary>
        private sealed class PacketTypeBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = Type.GetType(typeName + ", " + assemblyName, false);
                if (type != null && (type == typeof(PacketHeader) || type == typeof(MessageHeader) || type == typeof(PayloadHeader) || type == typeof(FragmentHeader) || type == typeof(PacketEnvelope) || type == typeof(ParsedMessage)))
                {
                    return type;
                }
                throw new SerializationException("Type not allowed in packet data: " + typeName);
            }
        }
    }
}
