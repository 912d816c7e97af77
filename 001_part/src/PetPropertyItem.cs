/*
 * UI row that shows a pet skill as a name label followed by a colon and a signed value: durations
 * print as "+2.5s", and fractions are scaled by 100 and print as "+12.5%". Both labels are taken
 * from GetCommponent in Awake.
 */
using UnityEngine;

public class PetPropertyItem : MonoBehaviour 
{
	public UILabel SkillName;
	public UILabel SkillNum;
	public int itemId;

	private char[] Sign = new char[4]{'%', 's', '+', ':'};

	void Awake () 
	{
		Init();
	}
	void Init()
	{
		GetCommponent getCommonent = GetComponent<GetCommponent> ();
		SkillName = getCommonent.GetDefaultGB<UILabel> (0);
		SkillNum = getCommonent.GetDefaultGB<UILabel> (1);
	}

	void Start () 
	{
	}

	public void SetPropertyValue(string Name, float Num, bool IsTime)
	{
		SkillName.text = Name + Sign[3];

		if (IsTime)
		{
			SkillNum.text = Sign[2] + Num.ToString("0.0") + Sign[1];	//以s为单位，加时间
		}
		else
		{
			// Example: 0.125 becomes 12.5 and is shown as +12.5%.
			Num *= 100f;	//百分化格式
			SkillNum.text = Sign[2] + Num.ToString("0.0") + Sign[0];	//以“%”为单位
		}
		
	}
}
