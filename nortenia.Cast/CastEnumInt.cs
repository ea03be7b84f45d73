/*
 * Converts enum values of T to and from int.
 */
using System;
namespace nortenia.Cast {
	public class CastEnumInt<T> : CastConverter<T, int>
		where T: struct {
		/// <summary>
		/// Unboxing throws unless T's underlying type is int.
		/// </summary>
		public override int From(object Context, T value) { return (int)(object)value; }
		public override T To(object Context, int value) { return (T)Enum.ToObject(typeof(T), value); }
	}
}
