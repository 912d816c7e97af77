/*
 * Plays the pet promotion sequence and then shows the promoted pet's summary. A caller sets the
 * pet id with UpdatePet before Start runs; Start registers the mediator, starts the two pet
 * animations and builds the skill list. Update then chains the stages: when the left pet animation
 * ends the sprite effect plays, and when that ends the result panel is filled and the
 * updatePetViewProperty callback fires. Pet data comes from the player's owned pet list in
 * UserInfos and from the parsed pet and skill tables.
 */
using UnityEngine;
using System.Collections.Generic;

public class PetPromoteView : MonoBehaviour
{
    public Animation PetLeft;
    public Animation PetRight;

    public UISpriteAnimation PromoteEffect;

    [HideInInspector]
    public GameObject PromotedPetPropertyItemOb;

    [HideInInspector]
    private bool StartPlayAnimation;
    [HideInInspector]
    private int PromotePetId;

    public GameObject PromotedShow;
    public UIButton ConfirmBtn;

    public GameObject Promoting;
    public UISprite PromotedPetIcon;
    public UISprite PromotedCharacter0;
    public UISprite PromotedCharacter1;
    public UISprite PromotedCharacter2;
    public UISprite PromotedCharacter3;
    public UISprite PromotedCharacter4;
    public UILabel PromotedPetName;
    public UILabel PromotedPetNameNum;

    public GameObject PromotedPetPropertyGrid;

    /// <summary>
    /// Callback raised when the result panel appears, called with the promoted pet id, true and
    /// false.
    /// </summary>
    public delegate void UpdatePetViewProperty(int Pet, bool ChangeSelected,bool IsUpdate);
    public UpdatePetViewProperty updatePetViewProperty;

    /// <summary>
    /// Skill ids whose values are durations; SetPromotedPetProperty shows these with a seconds
    /// suffix and every other skill as a percentage.
    /// </summary>
    public enum Skill_Id
    {
        SKILLID_MAGNETTIME = 7001,//磁铁效果
        SKILLID_SUPERTIME = 7002,//超人
        SKILLID_FLYCARTIME = 7003,//飞车
    }

    /// <summary>
    /// Prefix for the duplicate count shown next to the pet name.
    /// </summary>
    private char[] Sign = { '+'};

    void Awake()
    {
        Init();
    }

    /// <summary>
    /// Slot indices 0 to 14 of GetCommponent must match the prefab layout, and any Inspector
    /// assignments are overwritten here. PromotePetId starts at -1 so an unset id is caught by the
    /// checks for values below zero.
    /// </summary>
    void Init()
    {
        GetCommponent commponent = this.gameObject.GetComponent<GetCommponent>();

        PetLeft = commponent.GetDefaultGB<Animation>(0);
        PetRight = commponent.GetDefaultGB<Animation>(1);
        PromoteEffect = commponent.GetDefaultGB<UISpriteAnimation>(2);
        PromotedShow = commponent.defaultGameObject[3];
        ConfirmBtn = commponent.GetDefaultGB<UIButton>(4);
        Promoting = commponent.defaultGameObject[5];
        PromotedPetIcon = commponent.GetDefaultGB<UISprite>(6);
        PromotedCharacter0 = commponent.GetDefaultGB<UISprite>(7);
        PromotedCharacter1 = commponent.GetDefaultGB<UISprite>(8);
        PromotedCharacter2 = commponent.GetDefaultGB<UISprite>(9);
        PromotedCharacter3 = commponent.GetDefaultGB<UISprite>(10);
        PromotedCharacter4 = commponent.GetDefaultGB<UISprite>(11);
        PromotedPetName = commponent.GetDefaultGB<UILabel>(12);
        PromotedPetNameNum = commponent.GetDefaultGB<UILabel>(13);
        PromotedPetPropertyGrid = commponent.defaultGameObject[14];
        StartPlayAnimation = false;
        PromotePetId = -1;
    }

    void Start()
    {
        ApplicationFacade.GetInstance().RegisterMediator(new PetPromoteMediator(PetPromoteMediator.NAME, this));
        // UpdatePet must already have run by now; otherwise SetAnimation sees -1 and destroys the
        // view. Destroy takes effect at the end of the frame, so the lines below still run.
        SetAnimation();
        PromotedPetPropertyItemOb = ResManager.Load("Prefab/Main/PetSystem/PromotedPetPropertyItem");
        SetPromotedPetProperty();
    }

    void Update()
    {
        // Stage one ends when the left pet animation stops; clearing the flag makes the effect
        // start only once.
        if (StartPlayAnimation && PetLeft.gameObject.activeSelf && PetLeft.isPlaying == false)//播放完左边的PetLeft动画之后，播放PromoteEffect的动画
        {
            PromoteEffect.gameObject.SetActive(true);
            PromoteEffect.Play();
            StartPlayAnimation = false;
        }
        // Stage two ends when the sprite effect stops; deactivating the effect below keeps this
        // block from running again.
        if ((PromoteEffect.gameObject.activeSelf && PromoteEffect.isPlaying == false))//祝贺我解锁成功！
        {
            AudioMngr.GetInstance().PlayEffect("UIEffect/ui_pet_upgrade");
            PromotedShow.gameObject.SetActive(true);
            PromoteEffect.gameObject.SetActive(false);
            Promoting.gameObject.SetActive(false);
            SetPromotedShowValue();
            if (this.updatePetViewProperty != null)
            {
                updatePetViewProperty(PromotePetId, true, false);
            }
        }
    }

    //替换宠物信息
    public void UpdatePet(int PetId)
    {
        // Only stores the id; it is read when Start runs SetAnimation and SetPromotedPetProperty,
        // and again when the result panel is filled.
        PromotePetId = PetId;
    }

    private void SetAnimation()
    {
        if (PromotePetId < 0)
        {
            DestorySelf();
        }
        else
        {
            // Both sides get the same icon from the pet table entry for this id.
            PetEntiy entity = PetParseXml.GetPetEntityById(PromotePetId);
            PetLeft.gameObject.SetActive(true);
            PetRight.gameObject.SetActive(true);
            PetLeft.gameObject.GetComponent<UISprite>().spriteName = entity.PetIcon; ;
            PetRight.gameObject.GetComponent<UISprite>().spriteName = entity.PetIcon; ;

            PetLeft.Play();
            PetRight.Play();

            // Arms the Update check that starts the effect once the left animation ends.
            StartPlayAnimation = true;
        }
    }

    private void SetPromotedShowValue()
    {
        if (PromotePetId < 0)
        {
            return;
        }
        PetEntiy entity = PetParseXml.GetPetEntityById(PromotePetId);
        PromotedPetIcon.spriteName = entity.PetIcon;
        PromotedPetName.text = entity.PetName;
        // Shows the duplicate count from PetAddCount, for example "+3" when the owned entry has
        // petSameCount 3.
        PromotedPetNameNum.text = Sign[0] + PetAddCount().ToString();
        // PetcCaracter 1 to 5 turns on that many character sprites from the first, e.g. 3 shows
        // sprites 0 to 2 and hides 3 and 4; any other value leaves them as they were.
        switch (entity.PetcCaracter)
        {
            case 1:
                PromotedCharacter0.gameObject.SetActive(true);
                PromotedCharacter1.gameObject.SetActive(false);
                PromotedCharacter2.gameObject.SetActive(false);
                PromotedCharacter3.gameObject.SetActive(false);
                PromotedCharacter4.gameObject.SetActive(false);
                break;
            case 2:
                PromotedCharacter0.gameObject.SetActive(true);
                PromotedCharacter1.gameObject.SetActive(true);
                PromotedCharacter2.gameObject.SetActive(false);
                PromotedCharacter3.gameObject.SetActive(false);
                PromotedCharacter4.gameObject.SetActive(false);
                break;
            case 3:
                PromotedCharacter0.gameObject.SetActive(true);
                PromotedCharacter1.gameObject.SetActive(true);
                PromotedCharacter2.gameObject.SetActive(true);
                PromotedCharacter3.gameObject.SetActive(false);
                PromotedCharacter4.gameObject.SetActive(false);
                break;
            case 4:
                PromotedCharacter0.gameObject.SetActive(true);
                PromotedCharacter1.gameObject.SetActive(true);
                PromotedCharacter2.gameObject.SetActive(true);
                PromotedCharacter3.gameObject.SetActive(true);
                PromotedCharacter4.gameObject.SetActive(false);
                break;
            case 5:
                PromotedCharacter0.gameObject.SetActive(true);
                PromotedCharacter1.gameObject.SetActive(true);
                PromotedCharacter2.gameObject.SetActive(true);
                PromotedCharacter3.gameObject.SetActive(true);
                PromotedCharacter4.gameObject.SetActive(true);
                break;
        }
    }

    //设置新解锁的宠物的属性
    private void SetPromotedPetProperty()
    {
        // Clears earlier items and repositions before rebuilding the list.
        GameUtils.ClearUIGrideList(PromotedPetPropertyGrid, PromotedPetPropertyGrid.GetComponent<UIGrid>());
        PromotedPetPropertyGrid.GetComponent<UIGrid>().Reposition();
        List<SkillVO> skillList = new List<SkillVO>();
        // Copies the skill map of the first owned pet with this id into a list; if none matches,
        // the grid stays empty.
        for (int i = 0; i < UserInfos.GetInstance().buyPlayerPetList.Count; i++)
        {
            if (UserInfos.GetInstance().buyPlayerPetList[i].petId == PromotePetId)
            {
                List<int> KeyList = new List<int>(UserInfos.GetInstance().buyPlayerPetList[i].skillDict.Keys);
                for (int x = 0; x < KeyList.Count; x++)
                {
                    SkillVO vo = new SkillVO();
                    vo.PetSkillId = KeyList[x];
                    vo.PetSkillValue = UserInfos.GetInstance().buyPlayerPetList[i].skillDict[vo.PetSkillId];
                    skillList.Add(vo);
                }
                break;
            }
        }

        for (int i = 0; i < skillList.Count; i++)
        {
            GameObject obj = NGUITools.AddChild(PromotedPetPropertyGrid, PromotedPetPropertyItemOb);
            PromotedPetPropertyItem PropertyItem = obj.GetComponent<PromotedPetPropertyItem>();
            SkillVO vo = skillList[i];
            SkillEntity Skill = SkillParseXml.GetSkillEntityById(vo.PetSkillId);
            bool IsTime = false;

            // Duration skills (7001 to 7003) are flagged so the item shows seconds instead of a
            // percentage.
            if (vo.PetSkillId == (int)Skill_Id.SKILLID_MAGNETTIME || vo.PetSkillId == (int)Skill_Id.SKILLID_SUPERTIME || vo.PetSkillId == (int)Skill_Id.SKILLID_FLYCARTIME)
            {
                IsTime = true;
            }
            else
            {
                IsTime = false;
            }
            // Stored values are scaled by 1/1000: 1500 becomes 1.5 and shows as "+1.5s" for a
            // duration skill, while 250 becomes 0.25 and PromotedPetPropertyItem shows "+25.0%".
            float value = 0.001f;
            float num = vo.PetSkillValue * value;
            PropertyItem.SetPropertyValue(Skill.skillName, num, IsTime);
            // Reposition runs after each added item so the grid lays out the new child.
            PromotedPetPropertyGrid.GetComponent<UIGrid>().Reposition();
        }
    }

    /// <summary>
    /// Returns the petSameCount of the last owned entry with this id, since the loop does not stop
    /// at a match, or 1 when none matches.
    /// </summary>
    private int PetAddCount()
    {
        int AddNum = 1;
        int MapByIdCount = UserInfos.GetInstance().buyPlayerPetList.Count;
        for (int i = 0; i < MapByIdCount; i++)
        {
            if (UserInfos.GetInstance().buyPlayerPetList[i].petId == PromotePetId)
            {
                AddNum = UserInfos.GetInstance().buyPlayerPetList[i].petSameCount;
            }
        }
        return AddNum;
    }

    /// <summary>
    /// Called by the mediator's confirm handler; OnDestroy then removes the mediator.
    /// </summary>
    public void DestorySelf()
    {
        Destroy(this.gameObject);
    }

    void OnDestroy()
    {
        ApplicationFacade.GetInstance().RemoveMediator(PetPromoteMediator.NAME);
    }
}
