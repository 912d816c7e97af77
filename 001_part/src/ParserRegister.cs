/// <summary>
/// Registers the custom wire parsers in ByteParserContext; PublicGameObject creates it on Awake.
/// It registers none: every member type of the message classes (numbers, string, List, Dictionary
/// and nested VOs) is encoded by Reflection itself, so no type needs a parser.
/// </summary>
public class ParserRegister
{
    public ParserRegister()
    {
    }
}
