/*
 * One row of the promoted pet's skill list: Awake pulls its two labels and arrow animation from
 * GetCommponent slots, Start loops the arrow, and SetPropertyValue fills the text.
 */
using UnityEngine;

public class PromotedPetPropertyItem : MonoBehaviour {
    public UILabel SkillName;
    public UILabel SkillNum;
    public Animation ArrowAnim;

    public int itemId;   

    private char[] Sign = { ':', '%', 's', '+' };

    void Awake()
    {
        Init();
    }

    void Init()
    {
        GetCommponent commpont = GetComponent<GetCommponent>();
        this.SkillName = commpont.GetDefaultGB<UILabel>(0);
        SkillNum = commpont.GetDefaultGB<UILabel>(1);
        ArrowAnim = commpont.GetDefaultGB<Animation>(2);
    }

    void Start()
    {
        ArrowAnim.wrapMode = WrapMode.Loop;
        ArrowAnim.Play();
    }

    /// <summary>
    /// Writes "Name:" and a signed value with one decimal: a duration of 1.5 shows "+1.5s", while a
    /// ratio of 0.25 is scaled to 25 and shows "+25.0%".
    /// </summary>
    public void SetPropertyValue(string Name, float Num, bool IsTime)
    {
        SkillName.text = Name + Sign[0];
        if (IsTime)
        {
            SkillNum.text = Sign[3] + Num.ToString("0.0") + Sign[2];
        }
        else
        {
            Num = Num * 100;
            SkillNum.text = Sign[3] + Num.ToString("0.0") + Sign[1];
        }
    }
}
