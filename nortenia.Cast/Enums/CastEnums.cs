/*
 * Converts an enum T to and from each integral type and to and from string. The classes are
 * generic, so the assembly scan skips them, and each closed type, such as CastEnumInt<MyEnum>, has
 * to be passed to Register. The struct constraint also admits non-enum types, which throw in
 * Enum.ToObject and Enum.Parse.
 */
using System;
using System.Linq.Expressions;
using System.ComponentModel.Design;

namespace nortenia.Cast.Enums
{
    public class CastEnumByte<T> : CastConverter<T, byte>
        where T : struct
    {
        public override byte From(object Context, T value)
        {
            // The name from ToString is parsed back to a boxed T and then unboxed to byte, which
            // works only when T's underlying type is byte. Numeric text and comma-joined flag text
            // also parse.
            return (byte)Enum.Parse(typeof(T), value.ToString());
        }

        public override T To(object Context, byte value)
        {
            // Enum.ToObject does not check the value against defined members, so 7 yields (T)7
            // even if no member has that value.
            return (T)Enum.ToObject(typeof(T), value);
        }
    }

    public class CastEnumSbyte<T> : CastConverter<T, sbyte>
        where T : struct
    {
        public override sbyte From(object Context, T value)
        {
            // A boxed enum can be unboxed only to its exact underlying type. A T backed by int
            // throws InvalidCastException here, as it would for long in CastEnumLong.
            return (sbyte)(object)value;
        }

        public override T To(object Context, sbyte value)
        {
            return (T)Enum.ToObject(typeof(T), value);
        }
    }
    
    public class CastEnumUshort<T> : CastConverter<T, ushort>
        where T : struct
    {
        public override ushort From(object Context, T value)
        {
            return (ushort)(object)value;
        }

        public override T To(object Context, ushort value)
        {
            return (T)Enum.ToObject(typeof(T), value);
        }
    }

    public class CastEnumShort<T> : CastConverter<T, short>
        where T : struct
    {
        public override short From(object Context, T value)
        {
            return (short)(object)value;
        }

        public override T To(object Context, short value)
        {
            return (T)Enum.ToObject(typeof(T), value);
        }
    }

    public class CastEnumUint<T> : CastConverter<T, uint>
        where T : struct
    {
        public override uint From(object Context, T value)
        {
            return (uint)(object)value;
        }

        public override T To(object Context, uint value)
        {
            return (T)Enum.ToObject(typeof(T), value);
        }
    }

    public class CastEnumInt<T> : CastConverter<T, int>
        where T : struct
    {
        public override int From(object Context, T value)
        {
            return (int)(object)value;
        }

        public override T To(object Context, int value)
        {
            return (T)Enum.ToObject(typeof(T), value);
        }
    }

    public class CastEnumUlong<T> : CastConverter<T, ulong> 
        where T : struct
    {
        public override ulong From(object Context, T value)
        {
            return (ulong)(object)value;
        }

        public override T To(object Context, ulong value)
        {
            return (T)Enum.ToObject(typeof(T), value);
        }
    }

    public class CastEnumLong<T> : CastConverter<T, long>
        where T : struct
    {
        public override long From(object Context, T value)
        {
            return (long)(object)value;
        }

        public override T To(object Context, long value)
        {
            return (T)Enum.ToObject(typeof(T), value);
        }
    }

    public class CastEnumString<T> : CastConverter<T, string>
        where T : struct
    {
        public override string From(object Context, T value)
        {
            return value.ToString();
        }

        public override T To(object Context, string value)
        {
            // Enum.Parse is case-sensitive and accepts names, digits and comma-joined names. It
            // throws ArgumentException for unknown names.
            return (T)Enum.Parse(typeof(T), value);
        }
    }


}
