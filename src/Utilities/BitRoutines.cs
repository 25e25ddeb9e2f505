using System;
using System.Buffers.Binary;
using System.Runtime.InteropServices;
using System.Text;

namespace Qualevex.Utilities
{
	/// <summary>
	/// Packs and unpacks the fields of the command frames and the property block, little-endian.
	/// Strings are one byte a character, in fixed NUL-padded fields.
	/// </summary>
	public static class BitRoutines
	{
		public static void Copy(byte[] dst, int offset, short value) { BinaryPrimitives.WriteInt16LittleEndian(dst.AsSpan(offset), value); }
		public static void Copy(byte[] dst, int offset, int value) { BinaryPrimitives.WriteInt32LittleEndian(dst.AsSpan(offset), value); }
		public static void Copy(byte[] dst, int offset, long value) { BinaryPrimitives.WriteInt64LittleEndian(dst.AsSpan(offset), value); }
		public static void Copy(byte[] dst, int offset, double value) { BinaryPrimitives.WriteDoubleLittleEndian(dst.AsSpan(offset), value); }

		/// <summary>
		/// Writes at most maxChars characters of s at offset; the rest of the field stays NUL.
		/// </summary>
		public static void Copy(byte[] dst, int offset, string s, int maxChars)
		{
			s = s ?? "";
			Encoding.Latin1.GetBytes(s, 0, Math.Min(s.Length, maxChars), dst, offset);
		}

		public static void Memcpy(ref short v, byte[] src, int offset) { v = BinaryPrimitives.ReadInt16LittleEndian(src.AsSpan(offset)); }
		public static void Memcpy(ref int v, byte[] src, int offset) { v = BinaryPrimitives.ReadInt32LittleEndian(src.AsSpan(offset)); }
		public static void Memcpy(ref long v, byte[] src, int offset) { v = BinaryPrimitives.ReadInt64LittleEndian(src.AsSpan(offset)); }
		public static void Memcpy(ref double v, byte[] src, int offset) { v = BinaryPrimitives.ReadDoubleLittleEndian(src.AsSpan(offset)); }

		/// <summary>
		/// The same read for callers that pass an out variable.
		/// </summary>
		public static void Memcpy<T>(out T v, byte[] src, int offset) where T : unmanaged
		{
			v = MemoryMarshal.Read<T>(src.AsSpan(offset));
		}

		/// <summary>
		/// The text of a len-byte field, up to its first NUL.
		/// </summary>
		public static string GetString(byte[] src, int offset, int len)
		{
			int end = Array.IndexOf(src, (byte)0, offset, len);
			return Encoding.Latin1.GetString(src, offset, (end < 0 ? offset + len : end) - offset);
		}

		/// <summary>
		/// The text followed by a NUL, as it is written into a MAXSTRLEN-byte property slot: a longer
		/// text is cut to MAXSTRLEN - 1 characters.
		/// </summary>
		public static byte[] GetBytes(string s)
		{
			s = s ?? "";
			return Encoding.Latin1.GetBytes(s.Substring(0, Math.Min(s.Length, ComponentInterface.MAXSTRLEN - 1)) + "\0");
		}
	}
}
