// Stand-in for the old synchronous Apache Thrift C# library: TJSONProtocol, Thrift's JSON wire
// form. A message is [1,"name",type,seqid,{struct}], a struct {"id":{"type":value},...}, a list or
// set ["type",count,values...]; bools go as 1 or 0, and odd doubles as "NaN" or "Infinity".
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Thrift.Transport;

namespace Thrift.Protocol
{
    /// <summary>
    /// Unlike the library's TJSONProtocol, this stub has no nested Factory class and no map, byte,
    /// 16-bit or binary methods, even though TypeName and TypeOf know the map code.
    /// </summary>
    public class TJSONProtocol : TProtocol
    {
        private const long Version = 1;

        /// <summary>Where a value stands: between list items a comma goes, in an object key and value alternate.</summary>
        private class Context
        {
            public readonly bool IsObject;
            public readonly bool IsRoot;
            public bool First = true;
            public bool AtValue;

            public Context(bool isObject, bool isRoot = false)
            {
                IsObject = isObject;
                IsRoot = isRoot;
            }

            /// <summary>The separator that goes before the next item, or 0.</summary>
            public byte Next()
            {
                // Messages follow one another on a stream with nothing between them.
                if (IsRoot)
                    return 0;
                if (First)
                {
                    First = false;
                    AtValue = IsObject;
                    return 0;
                }
                if (!IsObject)
                    return (byte)',';
                var separator = AtValue ? (byte)':' : (byte)',';
                AtValue = !AtValue;
                return separator;
            }

            /// <summary>Numbers in key place go quoted, as JSON keys are strings.</summary>
            public bool QuoteNumbers => IsObject && !AtValue;
        }

        private readonly Stack<Context> contexts = new Stack<Context>();
        private Context context = new Context(false, true);
        private readonly byte[] single = new byte[1];
        private bool hasPeek;
        private byte peeked;

        public TJSONProtocol(TTransport trans) : base(trans)
        {
        }

        private static string TypeName(TType type)
        {
            switch (type)
            {
                case TType.Bool: return "tf";
                case TType.Byte: return "i8";
                case TType.I16: return "i16";
                case TType.I32: return "i32";
                case TType.I64: return "i64";
                case TType.Double: return "dbl";
                case TType.String: return "str";
                case TType.Struct: return "rec";
                case TType.Map: return "map";
                case TType.Set: return "set";
                case TType.List: return "lst";
                default: throw new TProtocolException(TProtocolException.NOT_IMPLEMENTED, "Unrecognized type " + type);
            }
        }

        private static TType TypeOf(string name)
        {
            switch (name)
            {
                case "tf": return TType.Bool;
                case "i8": return TType.Byte;
                case "i16": return TType.I16;
                case "i32": return TType.I32;
                case "i64": return TType.I64;
                case "dbl": return TType.Double;
                case "str": return TType.String;
                case "rec": return TType.Struct;
                case "map": return TType.Map;
                case "set": return TType.Set;
                case "lst": return TType.List;
                default: throw new TProtocolException(TProtocolException.NOT_IMPLEMENTED, "Unrecognized type " + name);
            }
        }

        private void Push(bool isObject)
        {
            contexts.Push(context);
            context = new Context(isObject);
        }

        private void Pop()
        {
            context = contexts.Pop();
        }

        // Writing

        private void WriteRaw(string text)
        {
            var bytes = Encoding.UTF8.GetBytes(text);
            trans.Write(bytes, 0, bytes.Length);
        }

        private void WriteByte(byte b)
        {
            single[0] = b;
            trans.Write(single, 0, 1);
        }

        private void WriteSeparator()
        {
            var separator = context.Next();
            if (separator != 0)
                WriteByte(separator);
        }

        private void WriteJSONString(string s)
        {
            WriteSeparator();
            var sb = new StringBuilder("\"");
            foreach (var c in s)
            {
                switch (c)
                {
                    case '"': sb.Append("\\\""); break;
                    case '\\': sb.Append("\\\\"); break;
                    case '\b': sb.Append("\\b"); break;
                    case '\f': sb.Append("\\f"); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\t': sb.Append("\\t"); break;
                    default:
                        if (c < 0x20)
                            sb.Append("\\u").Append(((int)c).ToString("x4"));
                        else
                            sb.Append(c);
                        break;
                }
            }
            WriteRaw(sb.Append('"').ToString());
        }

        private void WriteJSONInteger(long value)
        {
            bool quote = context.QuoteNumbers;
            WriteSeparator();
            var text = value.ToString(CultureInfo.InvariantCulture);
            WriteRaw(quote ? "\"" + text + "\"" : text);
        }

        private void WriteJSONDouble(double value)
        {
            bool quote = context.QuoteNumbers;
            string text;
            if (double.IsNaN(value))
                text = "NaN";
            else if (double.IsPositiveInfinity(value))
                text = "Infinity";
            else if (double.IsNegativeInfinity(value))
                text = "-Infinity";
            else
                text = value.ToString("R", CultureInfo.InvariantCulture);
            if (text == "NaN" || text.EndsWith("Infinity"))
                quote = true;
            WriteSeparator();
            WriteRaw(quote ? "\"" + text + "\"" : text);
        }

        private void WriteOpen(char open, bool isObject)
        {
            WriteSeparator();
            WriteByte((byte)open);
            Push(isObject);
        }

        private void WriteClose(char close)
        {
            Pop();
            WriteByte((byte)close);
        }

        public override void WriteMessageBegin(TMessage message)
        {
            WriteOpen('[', false);
            WriteJSONInteger(Version);
            WriteJSONString(message.Name);
            WriteJSONInteger((long)message.Type);
            WriteJSONInteger(message.SeqID);
        }

        public override void WriteMessageEnd() => WriteClose(']');
        public override void WriteStructBegin(TStruct struc) => WriteOpen('{', true);
        public override void WriteStructEnd() => WriteClose('}');

        public override void WriteFieldBegin(TField field)
        {
            WriteJSONInteger(field.ID);
            WriteOpen('{', true);
            WriteJSONString(TypeName(field.Type));
        }

        public override void WriteFieldEnd() => WriteClose('}');

        public override void WriteFieldStop()
        {
        }

        public override void WriteListBegin(TList list)
        {
            WriteOpen('[', false);
            WriteJSONString(TypeName(list.ElementType));
            WriteJSONInteger(list.Count);
        }

        public override void WriteListEnd() => WriteClose(']');

        public override void WriteSetBegin(TSet set)
        {
            WriteOpen('[', false);
            WriteJSONString(TypeName(set.ElementType));
            WriteJSONInteger(set.Count);
        }

        public override void WriteSetEnd() => WriteClose(']');
        public override void WriteBool(bool b) => WriteJSONInteger(b ? 1 : 0);
        public override void WriteI32(int i32) => WriteJSONInteger(i32);
        public override void WriteI64(long i64) => WriteJSONInteger(i64);
        public override void WriteDouble(double d) => WriteJSONDouble(d);
        /// <summary>
        /// A null string is written as an empty JSON string in this stub, whereas the library's
        /// WriteString encodes it to bytes first and so throws on null.
        /// </summary>
        public override void WriteString(string s) => WriteJSONString(s ?? "");

        // Reading

        private byte ReadByte()
        {
            if (hasPeek)
            {
                hasPeek = false;
                return peeked;
            }
            trans.ReadAll(single, 0, 1);
            return single[0];
        }

        private byte Peek()
        {
            if (!hasPeek)
            {
                trans.ReadAll(single, 0, 1);
                peeked = single[0];
                hasPeek = true;
            }
            return peeked;
        }

        private void Expect(byte expected)
        {
            var b = ReadByte();
            if (b != expected)
                throw new TProtocolException(TProtocolException.INVALID_DATA, "Unexpected character '" + (char)b + "', expected '" + (char)expected + "'");
        }

        private void ReadSeparator()
        {
            var separator = context.Next();
            if (separator != 0)
                Expect(separator);
        }

        private string ReadJSONString()
        {
            ReadSeparator();
            return ReadQuoted();
        }

        private string ReadQuoted()
        {
            Expect((byte)'"');
            var bytes = new List<byte>();
            var sb = new StringBuilder();
            while (true)
            {
                var b = ReadByte();
                if (b == '"')
                    break;
                if (b != '\\')
                {
                    bytes.Add(b);
                    continue;
                }
                // An escape ends the plain UTF-8 run so far.
                sb.Append(Encoding.UTF8.GetString(bytes.ToArray()));
                bytes.Clear();
                var e = ReadByte();
                switch (e)
                {
                    case (byte)'b': sb.Append('\b'); break;
                    case (byte)'f': sb.Append('\f'); break;
                    case (byte)'n': sb.Append('\n'); break;
                    case (byte)'r': sb.Append('\r'); break;
                    case (byte)'t': sb.Append('\t'); break;
                    case (byte)'u':
                        var hex = new char[4];
                        for (int i = 0; i < 4; i++)
                            hex[i] = (char)ReadByte();
                        sb.Append((char)int.Parse(new string(hex), NumberStyles.HexNumber, CultureInfo.InvariantCulture));
                        break;
                    // Any other escaped byte, an unknown letter included, is taken as itself in
                    // this stub; the library accepts only the escapes for quote, backslash, slash,
                    // b, f, n, r, t and u, and throws on the rest.
                    default: sb.Append((char)e); break;
                }
            }
            return sb.Append(Encoding.UTF8.GetString(bytes.ToArray())).ToString();
        }

        private string ReadNumericChars()
        {
            var sb = new StringBuilder();
            while ("+-.0123456789Ee".IndexOf((char)Peek()) >= 0)
                sb.Append((char)ReadByte());
            return sb.ToString();
        }

        private long ReadJSONInteger()
        {
            bool quoted = context.QuoteNumbers;
            ReadSeparator();
            if (quoted)
                Expect((byte)'"');
            var text = ReadNumericChars();
            if (quoted)
                Expect((byte)'"');
            long value;
            if (!long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
                throw new TProtocolException(TProtocolException.INVALID_DATA, "Bad integer '" + text + "'");
            return value;
        }

        private double ReadJSONDouble()
        {
            ReadSeparator();
            // This stub reads a double quoted or bare wherever it stands; the library throws when
            // an ordinary number comes quoted outside key place or bare in key place, allowing
            // quotes outside key place only for NaN and the infinities.
            var text = Peek() == '"' ? ReadQuoted() : ReadNumericChars();
            double value;
            if (!double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                throw new TProtocolException(TProtocolException.INVALID_DATA, "Bad double '" + text + "'");
            return value;
        }

        private void ReadOpen(char open, bool isObject)
        {
            ReadSeparator();
            Expect((byte)open);
            Push(isObject);
        }

        private void ReadClose(char close)
        {
            Pop();
            Expect((byte)close);
        }

        public override TMessage ReadMessageBegin()
        {
            ReadOpen('[', false);
            if (ReadJSONInteger() != Version)
                throw new TProtocolException(TProtocolException.BAD_VERSION, "Message contained bad version.");
            var name = ReadJSONString();
            var type = (TMessageType)ReadJSONInteger();
            var seqid = (int)ReadJSONInteger();
            return new TMessage(name, type, seqid);
        }

        public override void ReadMessageEnd() => ReadClose(']');

        public override TStruct ReadStructBegin()
        {
            ReadOpen('{', true);
            return new TStruct();
        }

        public override void ReadStructEnd() => ReadClose('}');

        public override TField ReadFieldBegin()
        {
            var field = new TField();
            if (Peek() == '}')
            {
                field.Type = TType.Stop;
                return field;
            }
            field.ID = (short)ReadJSONInteger();
            ReadOpen('{', true);
            field.Type = TypeOf(ReadJSONString());
            return field;
        }

        public override void ReadFieldEnd() => ReadClose('}');

        public override TList ReadListBegin()
        {
            ReadOpen('[', false);
            var type = TypeOf(ReadJSONString());
            return new TList(type, (int)ReadJSONInteger());
        }

        public override void ReadListEnd() => ReadClose(']');

        public override TSet ReadSetBegin()
        {
            ReadOpen('[', false);
            var type = TypeOf(ReadJSONString());
            return new TSet(type, (int)ReadJSONInteger());
        }

        public override void ReadSetEnd() => ReadClose(']');
        public override bool ReadBool() => ReadJSONInteger() != 0;
        public override int ReadI32() => (int)ReadJSONInteger();
        public override long ReadI64() => ReadJSONInteger();
        public override double ReadDouble() => ReadJSONDouble();
        public override string ReadString() => ReadJSONString();
    }
}
