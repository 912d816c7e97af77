/// <summary>
/// Frame-interval numbers (int constants, since they are used in arithmetic with ints).
/// </summary>
public class NumberConfig
{
    public const int Zero = 0;
    public const int Forty = 40;
}
