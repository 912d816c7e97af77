/// <summary>
/// 幸运彩蛋
/// </summary>
public class LuckyEgg
{
	/// <summary>
	/// name picks the sprite and type (1 to 17) picks the label text.
	/// </summary>
	public string name;
	public int type;
}
