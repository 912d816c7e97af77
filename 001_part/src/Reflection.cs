using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

/// <summary>
/// Binary form of the message classes, little-endian like the frames. The public read/write
/// properties are written in declaration order, the derived class first and its base last, so a
/// request ends with RequestVO's module and cmd (which NetworkSocket cuts off), and a response holds
/// only its own members (ResponseVo's module, cmd and status are fields, taken from the header).
/// byte/sbyte/bool 1 byte, short, int, long, float, double; string = int16 byte count + UTF-8
/// (null = 0); List = int16 count + items; Dictionary = int16 count + key/value pairs; any other
/// class = its properties inline. A type whose name has a parser in ByteParserContext uses it.
/// Reading and writing share one walk (Value), so both sides of the wire use the same code.
/// </summary>
public class Reflection
{
    /// <summary>
    /// The request's bytes, ending with module and cmd.
    /// </summary>
    public static byte[] PackageToClass(RequestVO msg)
    {
        return Write(msg);
    }

    /// <summary>
    /// A new instance of type with its properties read from the stream. At the end of the stream
    /// reading stops quietly, and the rest keep the values the constructor gave them.
    /// </summary>
    public static object ReadObject(Type type, BinaryReader reader)
    {
        object obj = Activator.CreateInstance(type);
        try
        {
            Members(type, obj, reader, null);
        }
        catch (EndOfStreamException)
        {
        }
        return obj;
    }

    /// <summary>
    /// The bytes of any message object (request, response or nested VO).
    /// </summary>
    public static byte[] Write(object obj)
    {
        MemoryStream stream = new MemoryStream();
        BinaryWriter writer = new BinaryWriter(stream);
        Value(obj.GetType(), obj, null, writer);
        writer.Flush();
        return stream.ToArray();
    }

    // Reads the properties of obj (writer null) or writes them, most derived class first.
    private static void Members(Type type, object obj, BinaryReader reader, BinaryWriter writer)
    {
        for (Type level = type; level != null && level != typeof(object); level = level.BaseType)
        {
            PropertyInfo[] props = level.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            foreach (PropertyInfo prop in props)
            {
                if (!prop.CanRead || !prop.CanWrite || prop.GetIndexParameters().Length > 0)
                {
                    continue;
                }
                if (writer != null)
                {
                    Value(prop.PropertyType, prop.GetValue(obj, null), null, writer);
                }
                else
                {
                    prop.SetValue(obj, Value(prop.PropertyType, null, reader, null), null);
                }
            }
        }
    }

    // Writes value as type t and returns it (writer set), or reads and returns a new value of type t.
    private static object Value(Type t, object value, BinaryReader reader, BinaryWriter writer)
    {
        ByteParserBase parser = ByteParserContext.GetInstance().GetParser(t.Name);
        if (parser != null)
        {
            if (writer == null)
            {
                return parser.ReadByte(reader);
            }
            parser.WriteByte(writer, value);
            return value;
        }
        switch (Type.GetTypeCode(t))
        {
            case TypeCode.Byte:
                if (writer == null) return reader.ReadByte();
                writer.Write((byte)value);
                return value;
            case TypeCode.SByte:
                if (writer == null) return reader.ReadSByte();
                writer.Write((sbyte)value);
                return value;
            case TypeCode.Boolean:
                if (writer == null) return reader.ReadBoolean();
                writer.Write((bool)value);
                return value;
            case TypeCode.Int16:
                if (writer == null) return reader.ReadInt16();
                writer.Write((short)value);
                return value;
            case TypeCode.Int32:
                if (writer == null) return reader.ReadInt32();
                writer.Write((int)value);
                return value;
            case TypeCode.Int64:
                if (writer == null) return reader.ReadInt64();
                writer.Write((long)value);
                return value;
            case TypeCode.Single:
                if (writer == null) return reader.ReadSingle();
                writer.Write((float)value);
                return value;
            case TypeCode.Double:
                if (writer == null) return reader.ReadDouble();
                writer.Write((double)value);
                return value;
            case TypeCode.String:
                if (writer == null)
                {
                    short len = reader.ReadInt16();
                    return Encoding.UTF8.GetString(ReadExactly(reader, len));
                }
                byte[] text = value == null ? new byte[0] : Encoding.UTF8.GetBytes((string)value);
                writer.Write((short)text.Length);
                writer.Write(text);
                return value;
        }
        if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
        {
            Type itemType = t.GetGenericArguments()[0];
            IList list = writer == null ? (IList)Activator.CreateInstance(t) : (IList)value;
            int count = Count(list == null ? 0 : list.Count, reader, writer);
            for (int i = 0; i < count; i++)
            {
                if (writer == null)
                {
                    list.Add(Value(itemType, null, reader, null));
                }
                else
                {
                    Value(itemType, list[i], null, writer);
                }
            }
            return list;
        }
        if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(Dictionary<,>))
        {
            Type[] kv = t.GetGenericArguments();
            IDictionary dict = writer == null ? (IDictionary)Activator.CreateInstance(t) : (IDictionary)value;
            int count = Count(dict == null ? 0 : dict.Count, reader, writer);
            if (writer == null)
            {
                for (int i = 0; i < count; i++)
                {
                    object key = Value(kv[0], null, reader, null);
                    dict[key] = Value(kv[1], null, reader, null);
                }
            }
            else if (dict != null)
            {
                foreach (DictionaryEntry entry in dict)
                {
                    Value(kv[0], entry.Key, null, writer);
                    Value(kv[1], entry.Value, null, writer);
                }
            }
            return dict;
        }
        if (t.IsClass)
        {
            // A nested VO has no length or null marker, so a missing one is written as a blank one.
            object obj = value ?? Activator.CreateInstance(t);
            Members(t, obj, reader, writer);
            return obj;
        }
        throw new NotSupportedException("Reflection cannot encode " + t.FullName);
    }

    // The int16 count in front of a list or dictionary.
    private static int Count(int count, BinaryReader reader, BinaryWriter writer)
    {
        if (writer == null)
        {
            return reader.ReadInt16();
        }
        writer.Write((short)count);
        return count;
    }

    private static byte[] ReadExactly(BinaryReader reader, int len)
    {
        byte[] bytes = reader.ReadBytes(len);
        if (bytes.Length < len)
        {
            throw new EndOfStreamException();
        }
        return bytes;
    }
}
