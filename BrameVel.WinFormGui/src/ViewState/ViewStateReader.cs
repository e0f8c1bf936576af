/*
 * Reads an ASP.NET view state in the format the .NET Framework's ObjectStateFormatter writes (the
 * one sites send), on every runtime: Mono's LosFormatter numbers its tokens its own way and reads
 * only its own output. It gives the same graph: Pair, Triplet, ArrayList, HybridDictionary,
 * IndexedString, arrays and plain values; binary-serialized objects stay bytes, where the
 * framework's formatter would turn them into objects. Like the framework's formatter it
 * throws ArgumentException for data it cannot read; a null value gives null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace BrameVel.WinFormGui.ViewState
{
    /// <summary>
    /// Each instance decodes a single payload: the string and type tables start empty and only
    /// grow, and back-references index into the entries that the same payload defined earlier.
    /// </summary>
    public class ViewStateReader
    {
        private readonly BinaryReader reader;
        /// <summary>
        /// Token 30 fills this list in the order strings appear, and token 31 reads a one-byte
        /// index into it, so only the first 256 entries can be referenced.
        /// </summary>
        private readonly List<string> strings = new List<string>();
        /// <summary>
        /// Each entry is a resolved Type, or the name string when resolution failed, so the indexes
        /// still follow the order in which the payload defined them.
        /// </summary>
        private readonly List<object> types = new List<object>();

        private ViewStateReader(byte[] data)
        {
            // The UTF-8 encoding applies to ReadString and ReadChar, and ReadString expects a
            // 7-bit encoded byte-count prefix before the text.
            reader = new BinaryReader(new MemoryStream(data), Encoding.UTF8);
        }

        public static object Deserialize(string input)
        {
            if (input == null)
                return null;
            // This throw happens outside the try block, so empty input reaches the caller as
            // ArgumentNullException without being wrapped.
            if (input.Length == 0)
                throw new ArgumentNullException("input");
            try
            {
                var r = new ViewStateReader(Convert.FromBase64String(input));
                // the format marker and version; what follows the graph is the MAC
                if (r.reader.ReadByte() != 0xFF || r.reader.ReadByte() != 0x01)
                    throw new InvalidDataException("no view state marker");
                return r.ReadValue();
            }
            catch (Exception error)
            {
                // Bad Base64, a truncated stream, an unknown token or an out-of-range table index
                // all end here and reach the caller as ArgumentException, with the original
                // exception as the inner one.
                throw new ArgumentException("The serialized data is invalid.", error);
            }
        }

        /// <summary>
        /// Takes 7 bits per byte, low group first, and continues while the high bit is set; for
        /// example, the bytes 0xAC 0x02 give 0x2C | (0x02 &lt;&lt; 7) = 44 + 256 = 300.
        /// </summary>
        private int ReadInt()
        {
            int value = 0, shift = 0;
            byte b;
            do
            {
                b = reader.ReadByte();
                value |= (b & 0x7F) << shift;
                shift += 7;
            } while ((b & 0x80) != 0);
            return value;
        }

        private object ReadType()
        {
            byte token = reader.ReadByte();
            // Token 43 refers back to an earlier entry by index, and any other token carries a
            // name that is resolved and then appended.
            if (token == 43)
                return types[ReadInt()];
            string name = reader.ReadString();
            // Token 42 looks the name up in the assembly that defines Control, other tokens go
            // through Type.GetType, and neither call throws for an unknown name.
            object type = token == 42 ? typeof(Control).Assembly.GetType(name, false) : Type.GetType(name, false);
            types.Add(type ?? name);
            return types[types.Count - 1];
        }

        private object[] ReadArray(int count)
        {
            var items = new object[count];
            for (int i = 0; i < count; i++)
                items[i] = ReadValue();
            return items;
        }

        private object ReadValue()
        {
            byte token = reader.ReadByte();
            switch (token)
            {
                case 1: return reader.ReadInt16();
                case 2: return ReadInt();
                case 3: return reader.ReadByte();
                case 4: return reader.ReadChar();
                case 5: return reader.ReadString();
                case 6: return DateTime.FromBinary(reader.ReadInt64());
                case 7: return reader.ReadDouble();
                case 8: return reader.ReadSingle();
                case 9: return Color.FromArgb(reader.ReadInt32());
                case 10: return Color.FromKnownColor((KnownColor)ReadInt());
                case 11:
                    {
                        var type = ReadType() as Type;
                        int value = ReadInt();
                        // Falls back to the plain int when the type did not resolve or is not an
                        // enum.
                        return type != null && type.IsEnum ? Enum.ToObject(type, value) : (object)value;
                    }
                case 12: return Color.Empty;
                // C# evaluates arguments from left to right, so the first value read becomes
                // First.
                case 15: return new Pair(ReadValue(), ReadValue());
                case 16: return new Triplet(ReadValue(), ReadValue(), ReadValue());
                case 20:
                    // The element type is read and then discarded, so the result is always an
                    // object[].
                    ReadType();
                    return ReadArray(ReadInt());
                case 21:
                    {
                        var items = new string[ReadInt()];
                        for (int i = 0; i < items.Length; i++)
                            items[i] = reader.ReadString();
                        return items;
                    }
                case 22: return new ArrayList(ReadArray(ReadInt()));
                case 23:
                case 24:
                    {
                        int count = ReadInt();
                        // The key is read before the value, because C# evaluates the indexer
                        // argument first; a repeated key keeps the last value, and a null key
                        // throws.
                        IDictionary dictionary = token == 23 ? (IDictionary)new Hashtable() : new HybridDictionary();
                        for (int i = 0; i < count; i++)
                            dictionary[ReadValue()] = ReadValue();
                        return dictionary;
                    }
                case 25: return ReadType();
                case 27: return new Unit(reader.ReadDouble(), (UnitType)reader.ReadInt32());
                case 28: return Unit.Empty;
                case 30:
                    strings.Add(reader.ReadString());
                    return new IndexedString(strings[strings.Count - 1]);
                case 31: return new IndexedString(strings[reader.ReadByte()]);
                case 40:
                    {
                        var type = ReadType() as Type;
                        string text = reader.ReadString();
                        // An unresolved type leaves the raw string; otherwise the type's
                        // TypeConverter parses the text in the invariant culture.
                        return type != null ? TypeDescriptor.GetConverter(type).ConvertFromInvariantString(text) : text;
                    }
                case 50: return reader.ReadBytes(ReadInt());
                case 60:
                    {
                        ReadType();
                        // A sparse array arrives as its length, then the count of set entries,
                        // then that many index-value pairs, and every slot not listed stays null.
                        var items = new object[ReadInt()];
                        int count = ReadInt();
                        for (int i = 0; i < count; i++)
                            items[ReadInt()] = ReadValue();
                        return items;
                    }
                case 100: return null;
                case 101: return string.Empty;
                case 102: return 0;
                case 103: return true;
                case 104: return false;
                default: throw new InvalidDataException("unknown view state token " + token);
            }
        }
    }
}
