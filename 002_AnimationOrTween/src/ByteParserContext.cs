/*
 * Keeps one shared registry mapping a property-type string to a ByteParserBase, filled by
 * RegisterParser and read by GetParser.
 */
using System.Collections.Generic;

public class ByteParserContext
{
    private static ByteParserContext instance;

    private Dictionary<string, ByteParserBase> parsers = new Dictionary<string, ByteParserBase>();

    public ByteParserContext()
    {
    }

    public static ByteParserContext GetInstance()
    {
        if (instance == null)
        {
            instance = new ByteParserContext();
        }
        return instance;
    }
		
    /// <summary>
    /// Returns null for an unregistered type, so callers must check.
    /// </summary>
    public ByteParserBase GetParser(string propType){
        if(parsers.ContainsKey(propType))
        {
            return parsers[propType];
        }
        return null;
    }

    public void RegisterParser(string propType, ByteParserBase parser)
    {
        // Dictionary.Add throws ArgumentException on a duplicate key, so each type can be
        // registered only once.
        parsers.Add(propType, parser);
    }
}
