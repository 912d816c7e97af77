using System.IO;

/// <summary>
/// Base of a custom wire parser, registered in ByteParserContext under a type name. Reflection hands
/// that type to it in both directions, so WriteByte must emit exactly what ReadByte consumes.
/// </summary>
public abstract class ByteParserBase : IByteParser
{
    public abstract object ReadByte(BinaryReader bytes);

    public abstract void WriteByte(BinaryWriter bytes, object value);
}
