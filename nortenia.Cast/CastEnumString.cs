/*
 * Converts enum values of T to and from their names.
 */
using System;
namespace nortenia.Cast {
	public class CastEnumString<T> : CastConverter<T, string>
		where T: struct {
		public override string From(object Context, T value) { return value.ToString(); }
		/// <summary>
		/// Parse is case-sensitive and throws on unknown names.
		/// </summary>
		public override T To(object Context, string value) { return (T)Enum.Parse(typeof(T), value); }
	}
}
