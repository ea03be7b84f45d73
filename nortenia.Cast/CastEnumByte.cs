/*
 * Converts enum values of T to and from their byte form.
 */
using System;
namespace nortenia.Cast {
	public class CastEnumByte<T> : CastConverter<T, byte>
		where T: struct {
		/// <summary>
		/// Unboxing the parsed enum to byte works only when T's underlying type is byte.
		/// </summary>
		public override byte From(object Context, T value) { return (byte)Enum.Parse(typeof(T), value.ToString()); }
		public override T To(object Context, byte value) { return (T)Enum.ToObject(typeof(T), value); }
	}
}
