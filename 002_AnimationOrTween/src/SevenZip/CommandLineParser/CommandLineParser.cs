// CommandLineParser.cs

using System.Collections;

namespace SevenZip.CommandLineParser
{
    /// <summary>
    /// Holds a set of allowed characters and whether matching none of them is acceptable.
    /// </summary>
    internal class CommandSubCharsSet
    {
        public string Chars = "";
        public bool EmptyAllowed = false;
    }

    /// <summary>
    /// Result of matching one switch. ThereIs starts false, and PostStrings collects the strings
    /// that follow the switch.
    /// </summary>
    public class SwitchResult
    {
        public bool ThereIs;
        public bool WithMinus;
        public ArrayList PostStrings = new ArrayList();
        public int PostCharIndex;

        public SwitchResult()
        {
            ThereIs = false;
        }
    }

    /// <summary>
    /// Pairs a switch identifier with whether that switch takes trailing strings.
    /// </summary>
    public class CommandForm
    {
        public string IDString = "";
        public bool PostStringMode = false;
        public CommandForm(string idString, bool postStringMode)
        {
            IDString = idString;
            PostStringMode = postStringMode;
        }
    }
}
