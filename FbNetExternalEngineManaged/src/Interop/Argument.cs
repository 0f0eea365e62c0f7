/*
 * Reads and writes one routine parameter straight in unmanaged memory through a value pointer and
 * a separate null-flag pointer. The type indexer maps each supported CLR type to a private
 * property, and every property goes through GetValue or SetValue so that null is handled the same
 * way. Length and scale come from the database type and drive string size checks and decimal width
 * and scaling. Being a MarshalByRefObject, an instance passed into the child AppDomain is used
 * through a proxy, not a copy.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using FirebirdSql.Data.Common;

namespace FbNetExternalEngineManaged.Interop
{
    /// <summary>
    /// Represents parameter value send to or returning from external procedure.
    /// </summary>
    public class Argument : MarshalByRefObject
    {
        /// <summary>
        /// Start of the value's bytes; the layout depends on the database type being read or
        /// written.
        /// </summary>
        private readonly IntPtr _valuePtr;
        /// <summary>
        /// Points to a 16-bit null flag: nonzero means NULL.
        /// </summary>
        private readonly IntPtr _nullPtr;
        /// <summary>
        /// Byte size of the database value; it picks the integer width of decimals and caps string
        /// length.
        /// </summary>
        private readonly int _length;
        /// <summary>
        /// Decimal scale as a power of ten, 0 or negative; -2 means two digits after the point.
        /// </summary>
        private readonly int _scale;

        /// <summary>
        /// Creates a new instance.
        /// </summary>
        /// <param name="valuePtr">Pointer to a value.</param>
        /// <param name="nullPtr">Pointer to null indicator.</param>
        /// <param name="length">Size of value in database type.</param>
        /// <param name="scale">Scale of value in database type.</param>
        public Argument(IntPtr valuePtr, IntPtr nullPtr, int length, int scale)
        {
            _valuePtr = valuePtr;
            _nullPtr = nullPtr;
            _length = length;
            _scale = scale;
        }

        /// <summary>
        /// Gets or sets a value of this instance.
        /// </summary>
        /// <param name="type">Value type.</param>
        /// <returns>A value.</returns>
        public object this[Type type]
        {
            get
            {
                // Only nullable value types and string are recognised, so a parameter declared as
                // plain int falls through to NotSupportedException.
                if (type == typeof(int?)) return AsInt32;
                if (type == typeof(string)) return AsString;
                if (type == typeof(short?)) return AsInt16;
                if (type == typeof(long?)) return AsInt64;
                if (type == typeof(DateTime?)) return AsDateTime;
                if (type == typeof(TimeSpan?)) return AsTimeSpan;
                if (type == typeof(bool?)) return AsBoolean;
                if (type == typeof(float?)) return AsSingle;
                if (type == typeof(double?)) return AsDouble;
                if (type == typeof(decimal?)) return AsDecimal;

                throw TypeNotSupportedException(type);
            }
            set
            {
                // The cast matches the requested type, so the value must already be of that type
                // or null, or the cast throws InvalidCastException.
                if (type == typeof(int?)) { AsInt32 = (int?)value; return; }
                if (type == typeof(string)) { AsString = (string)value; return; }
                if (type == typeof(short?)) { AsInt16 = (short?)value; return; }
                if (type == typeof(long?)) { AsInt64 = (long?)value; return; }
                if (type == typeof(DateTime?)) { AsDateTime = (DateTime?)value; return; }
                if (type == typeof(TimeSpan?)) { AsTimeSpan = (TimeSpan?)value; return; }
                if (type == typeof(bool?)) { AsBoolean = (bool?)value; return; }
                if (type == typeof(float?)) { AsSingle = (float?)value; return; }
                if (type == typeof(double?)) { AsDouble = (double?)value; return; }
                if (type == typeof(decimal?)) { AsDecimal = (decimal?)value; return; }

                throw TypeNotSupportedException(type);
            }
        }

        private int? AsInt32
        {
            get => GetValue<int?>(() => Marshal.ReadInt32(_valuePtr));
            set => SetValue(value, v => Marshal.WriteInt32(_valuePtr, v.Value));
        }

        private short? AsInt16
        {
            get => GetValue<short?>(() => Marshal.ReadInt16(_valuePtr));
            set => SetValue(value, v => Marshal.WriteInt16(_valuePtr, v.Value));
        }

        private long? AsInt64
        {
            get => GetValue<long?>(() => Marshal.ReadInt64(_valuePtr));
            set => SetValue(value, v => Marshal.WriteInt64(_valuePtr, v.Value));
        }

        private string AsString
        {
            get => GetValue(() => ReadString(_valuePtr, _length));
            set => SetValue(value, v => WriteString(_valuePtr, _length, v));
        }

        private DateTime? AsDateTime
        {
            get => GetValue<DateTime?>(() => ReadDateTime(_valuePtr));
            set => SetValue(value, v => WriteDateTime(_valuePtr, v.Value));
        }

        private TimeSpan? AsTimeSpan
        {
            get => GetValue<TimeSpan?>(() => ReadTimeSpan(_valuePtr));
            set => SetValue(value, v => WriteTimeSpan(_valuePtr, v.Value));
        }

        private bool? AsBoolean
        {
            // Any nonzero byte reads as true; writing stores 1 or 0.
            get => GetValue<bool?>(() => Convert.ToBoolean(Marshal.ReadByte(_valuePtr)));
            set => SetValue(value, v => Marshal.WriteByte(_valuePtr, Convert.ToByte(v.Value)));
        }

        private float? AsSingle
        {
            get => GetValue<float?>(() => ReadSingle(_valuePtr));
            set => SetValue(value, v => WriteSingle(_valuePtr, v.Value));
        }

        private double? AsDouble
        {
            get => GetValue<double?>(() => ReadDouble(_valuePtr));
            set => SetValue(value, v => WriteDouble(_valuePtr, v.Value));
        }

        private decimal? AsDecimal
        {
            get => GetValue<decimal?>(() => ReadDecimal(_valuePtr, _length, _scale));
            set => SetValue(value, v => WriteDecimal(_valuePtr, v.Value, _length, _scale));
        }

        private bool IsNull
        {
            get => Marshal.ReadInt16(_nullPtr) != 0;
            // NULL is written as -1, but any nonzero flag is read as NULL.
            set => Marshal.WriteInt16(_nullPtr, (short)(value ? -1 : 0));
        }

        private T GetValue<T>(Func<T> getter)
        {
            // When the flag is set the value bytes are not read, and the result is null for every
            // supported type.
            return IsNull ? default : getter();
        }

        private void SetValue<T>(T value, Action<T> setter)
        {
            // Null sets only the flag and leaves the old value bytes in place. An empty string is
            // not null, so it is written with length 0.
            if (EqualityComparer<T>.Default.Equals(value, default(T)))
            {
                IsNull = true;
                return;
            }

            IsNull = false;
            setter(value);
        }

        private static string ReadString(IntPtr ptr, int length)
        {
            // Strings are UTF8 with prefixed length (2 bytes).
            var count = Marshal.ReadInt16(ptr);
            var data = new byte[count];
            // Skips the 2-byte length prefix; the prefix alone sets how many bytes are copied.
            Marshal.Copy(ptr + 2, data, 0, data.Length);
            return Encoding.UTF8.GetString(data);
        }

        private static void WriteString(IntPtr ptr, int length, string value)
        {
            EnsureString(value, length);

            // Strings are UTF8 with prefixed length (2 bytes).
            var data = Encoding.UTF8.GetBytes(value);
            Marshal.WriteInt16(ptr, (short)data.Length);
            Marshal.Copy(data, 0, ptr + 2, data.Length);
        }

        private static void EnsureString(string value, int length)
        {
            // Compares characters with a quarter of the byte length: a length of 40 allows at most
            // 10 characters, whatever their encoded size.
            if (value.Length > length / 4)
            {
                throw new ArgumentException("Supplied string is longer than database parameter's length.");
            }
        }

        private static DateTime ReadDateTime(IntPtr ptr)
        {
            // Date is signed int.
            var date = Marshal.ReadInt32(ptr);
            // Parsed combining date and time spans.
            return TypeDecoder.DecodeDate(date).Add(ReadTimeSpan(ptr + 4));
        }

        private static void WriteDateTime(IntPtr ptr, DateTime value)
        {
            // Date is signed int.
            var data = TypeEncoder.EncodeDate(value.Date);
            Marshal.WriteInt32(ptr, data);
            // Write difference between dates and whole DateTime as TimeSpan.
            WriteTimeSpan(ptr + 4, value - value.Date);
        }

        private static TimeSpan ReadTimeSpan(IntPtr ptr)
        {
            var time = Marshal.ReadInt32(ptr);
            return TypeDecoder.DecodeTime(time);
        }

        private static void WriteTimeSpan(IntPtr ptr, TimeSpan value)
        {
            var time = TypeEncoder.EncodeTime(value);
            Marshal.WriteInt32(ptr, time);
        }

        private static float ReadSingle(IntPtr ptr)
        {
            var data = new byte[4];
            Marshal.Copy(ptr, data, 0, data.Length);
            // BitConverter uses the machine's byte order, the same as the other Marshal reads
            // here.
            return BitConverter.ToSingle(data, 0);
        }

        private static void WriteSingle(IntPtr ptr, float value)
        {
            var data = BitConverter.GetBytes(value);
            Marshal.Copy(data, 0, ptr, data.Length);
        }

        private static double ReadDouble(IntPtr ptr)
        {
            var data = new byte[8];
            Marshal.Copy(ptr, data, 0, data.Length);
            return BitConverter.ToDouble(data, 0);
        }

        private static void WriteDouble(IntPtr ptr, double value)
        {
            var data = BitConverter.GetBytes(value);
            Marshal.Copy(data, 0, ptr, data.Length);
        }

        private static decimal ReadDecimal(IntPtr ptr, int length, int scale)
        {
            // Example: scale -2 gives 10^2 = 100, so a stored 12345 reads as 123.45.
            var divider = (decimal)Math.Pow(10, -scale);

            // Length picks the stored integer width; anything other than 2, 4 or 8 bytes throws.
            switch (length)
            {
                case 2: return Marshal.ReadInt16(ptr) / divider;
                case 4: return Marshal.ReadInt32(ptr) / divider;
                case 8: return Marshal.ReadInt64(ptr) / divider;
                default:
                    throw new ArgumentException($"Unknown size '{length}' for decimal value.");
            }
        }

        private static void WriteDecimal(IntPtr ptr, decimal value, int length, int scale)
        {
            // This is 10^-scale, so multiplying turns 123.45 at scale -2 into 12345.
            var multiplier = (decimal)Math.Pow(10, -scale);
            // Example: 1.239 at scale -2 becomes 123.9. The casts below drop the fraction toward
            // zero, so 123 is stored.
            var scaled = value * multiplier;

            switch (length)
            {
                // The range check runs before the cast, so an out-of-range value throws
                // ArgumentException instead of overflowing.
                case 2: EnsureDecimal(scaled, Int16.MinValue, Int16.MaxValue); Marshal.WriteInt16(ptr, (short)scaled); break;
                case 4: EnsureDecimal(scaled, Int32.MinValue, Int32.MaxValue); Marshal.WriteInt32(ptr, (int)scaled); break;
                case 8: EnsureDecimal(scaled, Int64.MinValue, Int64.MaxValue); Marshal.WriteInt64(ptr, (long)scaled); break;
                default:
                    throw new ArgumentException($"Unknown size '{length}' for decimal value.");
            }
        }

        private static void EnsureDecimal(decimal value, decimal low, decimal high)
        {
            if (value < low || value > high)
            {
                throw new ArgumentException("The decimal value will not fit database type.");
            }
        }

        private static Exception TypeNotSupportedException(Type t)
        {
            return new NotSupportedException($"Type '{t}' is not supported.");
        }
    }
}
