/*
 * Swaps the level background. Awake takes the normal and two award backgrounds from
 * GetCommponent's defaultGameObject slots 0–2, and each IsAward call shows its award background
 * while hiding the normal one, or the reverse.
 */
using UnityEngine;

public class BgController : MonoBehaviour
{
    public GameObject bg;
    public GameObject awardBg;
    public GameObject awardBg2;

    void Awake()
    {
        Init();
    }

    void Init()
    {
        GetCommponent temp = GetComponent<GetCommponent>();
        bg = temp.defaultGameObject[0];
        awardBg = temp.defaultGameObject[1];
        awardBg2 = temp.defaultGameObject[2];
    }

    public void IsAwardLevel(bool isTrue)
    {
        awardBg.SetActive(isTrue);
        bg.SetActive(isTrue == true ? false : true);
    }

    public void IsAward2Level(bool isTrue)
    {
        awardBg2.SetActive(isTrue);
        // Only awardBg2 and bg change here; awardBg keeps its current state.
        bg.SetActive(isTrue == true ? false : true);
    }
}
