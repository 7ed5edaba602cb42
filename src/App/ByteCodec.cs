/*
 * Wraps BitConverter so packet code can turn 16-, 32- and 64-bit signed integers into bytes and
 * read them back from raw buffers, always in the machine's native byte order.
 */
using System;
using System.Text;

namespace App
{
    public static class ByteCodec
    {
        public static byte[] ToBytes(short value)
        {
            return BitConverter.GetBytes(value);
        }
        public static byte[] ToBytes(int value)
        {
            return BitConverter.GetBytes(value);
        }
        public static byte[] ToBytes(long value)
        {
            return BitConverter.GetBytes(value);
        }
        /// <summary>
        /// Reads the two bytes starting at offset, and BitConverter throws when fewer remain, so
        /// PacketParser checks the segment holds at least two bytes before calling it.
        /// </summary>
        public static short ToInt16(byte[] buffer, int offset)
        {
            return BitConverter.ToInt16(buffer, offset);
        }
        public static int ToInt32(byte[] buffer, int offset)
        {
            return BitConverter.ToInt32(buffer, offset);
        }
        public static long ToInt64(byte[] buffer, int offset)
        {
            return BitConverter.ToInt64(buffer, offset);
        }
    }
}
