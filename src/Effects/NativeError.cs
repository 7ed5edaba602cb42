using System.Globalization;
using System.Runtime.InteropServices;

namespace Effects
{
    /// <summary>
    /// The last error code of a failed native call, with the system's text for it.
    /// </summary>
    public sealed class NativeError
    {
        readonly int number;
        readonly string message;

        NativeError(int number, string message)
        {
            this.number = number;
            this.message = message;
        }

        /// <summary>
        /// Must be called straight after the failed call, before another native call replaces the
        /// code.
        /// </summary>
        public static NativeError GetLastError()
        {
            int number = Marshal.GetLastWin32Error();
            return new NativeError(number, new System.ComponentModel.Win32Exception(number).Message);
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "0x{0:x8}", number) + (message != null ? " " + message : string.Empty);
        }
    }
}
