namespace App {
	using System;
	using System.Runtime.InteropServices;
	public static class LuaCrypto {
		#if UNITY_IPHONE && !UNITY_EDITOR
		private const string LibraryName = "__Internal";
		#else
		private const string LibraryName = "slua";
		#endif
		[DllImport(LibraryName,EntryPoint="lua_begin_encrypt",CallingConvention=CallingConvention.Cdecl)]
		private static extern IntPtr BeginEncrypt(IntPtr data,uint dataLength,IntPtr key,uint keyLength,out uint resultLength);
		[DllImport(LibraryName,EntryPoint="lua_end_encrypt",CallingConvention=CallingConvention.Cdecl)]
		private static extern void EndEncrypt(IntPtr result);
		[DllImport(LibraryName,EntryPoint="lua_begin_decrypt",CallingConvention=CallingConvention.Cdecl)]
		private static extern IntPtr BeginDecrypt(IntPtr data,uint dataLength,IntPtr key,uint keyLength,out uint resultLength);
		[DllImport(LibraryName,EntryPoint="lua_end_decrypt",CallingConvention=CallingConvention.Cdecl)]
		private static extern IntPtr EndDecrypt(IntPtr result);

		private static byte[] header = new byte[]{
				202, 176, 162, 217, 162, 218, 162, 219
		};

		public static byte[] Encrypt(byte[] data,byte[] key = null) {
			if(data == null || data.Length <= 0)
				return data;
			byte[] result = null;
			IntPtr p1 = IntPtr.Zero;
			IntPtr p2 = IntPtr.Zero;
			IntPtr p3 = IntPtr.Zero;
			uint len1 = 0;
			uint len2 = 0;
			uint len3 = 0;
			try {
				p1 = Marshal.AllocHGlobal(data.Length);
				Marshal.Copy(data,0,p1,data.Length);
				len1 = (uint)data.Length;
				if(key != null && key.Length > 0) {
					p2 = Marshal.AllocHGlobal(key.Length);
					Marshal.Copy(key,0,p2,key.Length);
					len2 = (uint)key.Length;
				}
				p3 = BeginEncrypt(p1,len1,p2,len2,out len3);
				result = new byte[header.Length + len3];
				Array.Copy(header,result,header.Length);
				Marshal.Copy(p3,result,header.Length,(int)len3);
			} finally {
				Marshal.FreeHGlobal(p1);
				Marshal.FreeHGlobal(p2);
				EndEncrypt(p3);
			}
			return result;
		}

		public static byte[] Decrypt(byte[] data,byte[] key = null) {
			if(data == null || data.Length <= 0 || data.Length <= header.Length)
				return data;
			for(int i=0; i<header.Length; ++i)
				if(data[i] != header[i])
					return data;
			byte[] result = null;
			IntPtr p1 = IntPtr.Zero;
			IntPtr p2 = IntPtr.Zero;
			IntPtr p3 = IntPtr.Zero;
			uint len1 = 0;
			uint len2 = 0;
			uint len3 = 0;
			int length = data.Length - header.Length;
			try {
				p1 = Marshal.AllocHGlobal(length);
				Marshal.Copy(data,header.Length,p1,length);
				len1 = (uint)length;
				if(key != null && key.Length > 0) {
					p2 = Marshal.AllocHGlobal(key.Length);
					Marshal.Copy(key,0,p2,key.Length);
					len2 = (uint)key.Length;
				}
				p3 = BeginDecrypt(p1,len1,p2,len2,out len3);
				result = new byte[len3];
				Marshal.Copy(p3,result,0,(int)len3);
			} finally {
				Marshal.FreeHGlobal(p1);
				Marshal.FreeHGlobal(p2);
				EndDecrypt(p3);
			}
			return result;
		}
	}
}
