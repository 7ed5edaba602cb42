/*
 * Declares a packed fragment header struct and several integer code enums. Sequential layout with
 * Pack = 1 keeps the five header fields in declared order with no padding, so the struct's size is
 * exactly the sum of its field sizes. The code enums name fixed numbers; some numbers appear under
 * two names in one enum or in more than one enum.
 */
using System;
using System.Runtime.InteropServices;
using ConfigTables;

namespace App {
    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct FragmentHeader {
        /// <summary>
        /// Matches the packed field sizes below: four ushorts at 2 bytes each plus one 4-byte uint,
        /// 4 × 2 + 4 = 12.
        /// </summary>
        public const int HeaderSize = 12;
        public const int MaxPayloadSize = 476;
        public ushort TotalLength;
        public ushort Length;
        public ushort Index;
        public ushort Offset;
        public uint Reserved;
    }

    internal enum ByteMarker {
        Value0 = 0,
        Value127 = 127,
        Value128 = 128,
        Value154 = 154,
        Value155 = 155,
        Value254 = 254,
        Value255 = 255,
    }

    public enum ServerErrorCode {
        Value30100 = 30100,
        Value30200 = 30200,
    }

    public enum TransportErrorCode {
        Value32000 = 32000,
        Value33000 = 33000
    }

    public enum ApiErrorCode {
        Value20000 = 20000,
        /// <summary>
        /// Same value as Value20000, so Enum.ToString on 20000 may give either name, and parsing
        /// either name yields the same value.
        /// </summary>
        Value20000Alias = 20000,
        Value20001 = 20001,
        Value20002 = 20002,
        Value20003 = 20003,
        Value20004 = 20004,
        Value20005 = 20005,
        Value20006 = 20006,
        Value20007 = 20007,
        Value20008 = 20008,
        Value20009 = 20009,
        Value20010 = 20010,
        Value20011 = 20011,
        Value20012 = 20012,
        Value20013 = 20013,
        Value20032 = 20032,
        Value20041 = 20041,
        Value20050 = 20050,
        Value25000 = 25000,
    }

    public enum ProtocolErrorCode {
        Value10000 = 10000,
        /// <summary>
        /// Shares 10000 with Value10000, so a switch cannot list both names as separate cases.
        /// </summary>
        Value10000Alias = 10000,
        Value10001 = 10001,
        Value10002 = 10002,
        Value10003 = 10003,
        Value10004 = 10004,
        Value10005 = 10005,
        Value10006 = 10006,
        Value10007 = 10007,
        Value10008 = 10008,
        Value10009 = 10009,
        Value10010 = 10010,
        Value10012 = 10012,
        Value15000 = 15000,
    }

    public enum ClientErrorCode {
        /// <summary>
        /// The number 15000 also appears as ProtocolErrorCode.Value15000, and 20000 below as
        /// ApiErrorCode.Value20000; comparing across these enums needs a cast to int.
        /// </summary>
        Value15000 = 15000,
        Value15001 = 15001,
        Value15002 = 15002,
        Value15003 = 15003,
        Value15004 = 15004,
        Value15005 = 15005,
        Value15010 = 15010,
        Value15015 = 15015,
        Value15016 = 15016,
        Value15017 = 15017,
        Value15018 = 15018,
        Value20000 = 20000,
    }
}
