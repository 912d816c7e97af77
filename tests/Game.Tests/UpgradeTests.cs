using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Upgrade jobs of the main menu: role and car grades, skills, pets, lottery.</summary>
public class UpgradeTests
{
    /// <summary>
    /// The world's player as setUp leaves it on the server, in the main menu entered from LoginStart
    /// through GetMainView's button, with the Main scene's menu. Afterwards the menu's back button
    /// leaves for LoginStart, which destroys what the test opened.
    /// </summary>
    static void InUpgradeMain(Action<Server.Player> setUp, Action<MainStartGameControl> body)
    {
        World.Ready();
        lock (Stand.Server.Sync) setUp(Stand.Server.GetPlayer(World.Device));
        if (UnityEngine.Object.FindObjectsOfType<GetMainView>().Length == 0)
        {
            Application.LoadLevel("LoginStart");
        }
        Assert.True(Host.RunUntil(() => ApplicationFacade.GetInstance().HasMediator(GetMainViewMediator.NAME), 5));
        Click(UnityEngine.Object.FindObjectsOfType<GetMainView>()[0].mainViewBtn);
        Assert.True(Host.RunUntil(() => Application.loadedLevelName == "Main", 300));
        var control = UnityEngine.Object.FindObjectsOfType<MainStartGameControl>().Single();
        Assert.True(Host.RunUntil(() => ApplicationFacade.GetInstance().HasMediator(MainStartGameMediator.NAME), 5));
        try
        {
            body(control);
        }
        finally
        {
            Click(control.backStartBtn.transform);
            Host.RunUntil(() => ApplicationFacade.GetInstance().HasMediator(GetMainViewMediator.NAME), 5);
        }
    }

    /// <summary>The player's corn on the server, pushed to the client as the server does after a change.</summary>
    static void SetUpgradeCorn(int corn)
    {
        lock (Stand.Server.Sync) Stand.Server.GetPlayer(World.Device).corn = corn;
        var push = new PlayerAttributeResponse();
        push.dict = new Dictionary<byte, int> { { 1, corn } };
        Assert.True(Stand.Server.Push(World.Device, push));
        Assert.True(Host.RunUntil(() => UserInfos.GetInstance().cornNum == corn, 100));
    }

    static T[] All<T>() where T : UnityEngine.Object
    {
        return UnityEngine.Object.FindObjectsOfType<T>();
    }

    static void Click(Component button)
    {
        UIEventListener.Get(button.gameObject).onClick(button.gameObject);
    }

    static bool UpgradeTipShown(string text)
    {
        return All<MsgTipsItem>().Any(t => t.label.text == text);
    }

    static Server.Player UpgradePlayer
    {
        get { return Stand.Server.GetPlayer(World.Device); }
    }

    /// <summary>The upgrade panel as the main menu's upgrade button opens it, its mediator registered.</summary>
    static UpgradeView OpenUpgradePanel(MainStartGameControl control)
    {
        Click(control.upgradeBtn);
        Assert.True(Host.RunUntil(() => ApplicationFacade.GetInstance().HasMediator(UpgradeMediator.NAME), 5));
        return All<UpgradeView>().Single();
    }

    [Fact]
    public void UpgradingTheRoleRaisesItsGradeForTheCornItsGradeRowAsks()
    {
        InUpgradeMain(p => p.props[10001].grade = 1, control =>
        {
            SetUpgradeCorn(1500);
            UpgradeView view = OpenUpgradePanel(control);
            Assert.Equal(10001, view.SelectID);
            Assert.Equal("1000", view.UpgradeCost.text);

            Click(view.UpgradeBtn);
            Assert.True(Host.RunUntil(() => view.RoleGrade.text == "2", 100));
            Assert.Equal(2, UpgradePlayer.props[10001].grade);
            Assert.Equal(500, UpgradePlayer.corn);
            Assert.Equal(500, UserInfos.GetInstance().cornNum);
            Assert.Equal("2000", view.UpgradeCost.text);
        });
    }

    [Fact]
    public void UpgradingTheCarIsRefusedWithoutTheCornAndAtTheTopGrade()
    {
        InUpgradeMain(p => p.props[20001].grade = 2, control =>
        {
            SetUpgradeCorn(500);
            UpgradeView view = OpenUpgradePanel(control);
            Click(view.car);
            Assert.Equal(20001, view.SelectID);
            Assert.Equal("2000", view.UpgradeCost.text);

            // Too little corn on the client: the panel offers more corn and sends nothing.
            Click(view.UpgradeBtn);
            Assert.Single(view.GetComponentsInChildren<MoneyIsNotEnough>());

            // The client thinks it has enough, the server does not: it refuses with status 2.
            SetUpgradeCorn(5000);
            lock (Stand.Server.Sync) UpgradePlayer.corn = 100;
            Click(view.UpgradeBtn);
            Assert.True(Host.RunUntil(() => UpgradeTipShown("玉米不足!"), 100));
            Assert.Equal(2, UpgradePlayer.props[20001].grade);
            Assert.Equal("2", view.CarGrade.text);

            // The last grade: the panel shows the full grade in place of the upgrade button.
            SetUpgradeCorn(5000);
            Click(view.UpgradeBtn);
            Assert.True(Host.RunUntil(() => view.CarGrade.text == "3", 100));
            Assert.Equal(3000, UpgradePlayer.corn);
            Assert.True(view.FullGradeShow.gameObject.activeSelf);
            Assert.False(view.UpgradeShow.activeSelf);
        });
    }

    /// <summary>The skill panel as the editor places it in the main menu (nothing loads it from a prefab).</summary>
    static SkillUpgradeView OpenSkillPanel()
    {
        SkillUpgradeView view = null;
        Host.Build(() => view = Blank.View("SkillUpgrade", 41, typeof(SkillUpgradeView)).GetComponent<SkillUpgradeView>());
        Assert.True(Host.RunUntil(() => ApplicationFacade.GetInstance().HasMediator(SkillUpgradeMediator.NAME), 5));
        return view;
    }

    [Fact]
    public void UpgradingASkillRaisesItsLevelForTheCornOfTheNextLevel()
    {
        InUpgradeMain(p => p.skills[1] = 0, control =>
        {
            SetUpgradeCorn(1000);
            SkillUpgradeView view = OpenSkillPanel();
            Assert.Equal("200", view.DriverCornNum.text);

            Click(view.DriverUpgrade);
            Assert.True(Host.RunUntil(() => view.DriverUpgradeNum.text == "1", 100));
            Assert.Equal(1, UpgradePlayer.skills[1]);
            Assert.Equal(800, UserInfos.GetInstance().cornNum);
            Assert.Equal("300", view.DriverCornNum.text);
        });
    }

    [Fact]
    public void UpgradingASkillIsRefusedWithoutTheCornAndAtTheTopLevel()
    {
        InUpgradeMain(p => { p.skills[1] = 0; p.skills[4] = 5; }, control =>
        {
            SetUpgradeCorn(0);
            SkillUpgradeView view = OpenSkillPanel();

            // The magnet's top level is 5: its upgrade button is gone.
            Assert.False(view.AttractUpgrade.GetComponent<BoxCollider>().enabled);
            Assert.True(view.AttractSkillFull.enabled);

            // The server refuses without the corn (status 501).
            Click(view.DriverUpgrade);
            Assert.True(Host.RunUntil(() => UpgradeTipShown("玉米数不够!"), 100));
            Assert.Equal(0, UpgradePlayer.skills[1]);
            Assert.Equal("0", view.DriverUpgradeNum.text);
        });
    }

    static PlayerpetVO UpgradePet(int petId, byte promoteState)
    {
        var pet = new PlayerpetVO();
        pet.petId = petId;
        pet.petSameCount = 2;
        pet.promoteState = promoteState;
        pet.skillDict = new Dictionary<int, int> { { 7002, 1500 }, { 7005, 100 } };
        return pet;
    }

    [Fact]
    public void APetChosenInThePetPanelIsSentWhenThePanelClosesAndTheServerKeepsOnlyAnOwnedOne()
    {
        InUpgradeMain(p =>
        {
            p.pets.Clear();
            p.pets.Add(UpgradePet(80001, 0));
            p.pets.Add(UpgradePet(80002, 0));
            p.selectedPetId = 80001;
        }, control =>
        {
            Assert.Equal(80001, UserInfos.GetInstance().PlayPetNowId);

            // The pet panel closes when the lottery opens: the choice goes to the server.
            Click(control.petBtn);
            All<PetView>().Single().SelectPet(80002);
            Click(control.LotteryBtn);
            Assert.True(Host.RunUntil(() => UpgradePlayer.selectedPetId == 80002 && All<PetView>().Length == 0, 100));
            Assert.Equal("MainPetIcon80002", control.PetIcon.atlas.name);

            // A pet the player does not own: the server keeps the one in play, the menu shows it again.
            All<LotteryView>().Single().DestorySelf();
            Click(control.petBtn);
            All<PetView>().Single().SelectPet(80003);
            Click(control.LotteryBtn);
            Assert.True(Host.RunUntil(() => UserInfos.GetInstance().PlayPetNowId == 80002, 100));
            Assert.Equal(80002, UpgradePlayer.selectedPetId);
            Assert.Equal("MainPetIcon80002", control.PetIcon.atlas.name);
        });
    }

    [Fact]
    public void APromotedPetShowsItsStarsCountAndSkillsAfterTheAnimationAndClosesOnConfirm()
    {
        InUpgradeMain(p =>
        {
            p.pets.Clear();
            p.pets.Add(UpgradePet(80002, 1));
        }, control =>
        {
            // As the reward pop-ups open it for a promoted pet.
            Assert.True(UserInfos.GetInstance().PetIsPromote(80002));
            GameObject shown = NGUITools.AddChild(control.gameObject, ResManager.Load("Prefab/Main/PetSystem/PetPromote"));
            PetPromoteView view = shown.GetComponent<PetPromoteView>();
            view.UpdatePet(80002);

            Assert.True(Host.RunUntil(() => !view.Promoting.activeSelf, 100));
            Assert.True(view.PromotedShow.activeSelf);
            Assert.Equal("小猫", view.PromotedPetName.text);
            Assert.Equal("+2", view.PromotedPetNameNum.text);
            Assert.True(view.PromotedCharacter2.gameObject.activeSelf);
            Assert.False(view.PromotedCharacter3.gameObject.activeSelf);
            var rows = view.PromotedPetPropertyGrid.GetComponentsInChildren<PromotedPetPropertyItem>();
            Assert.Equal(new[] { "超人时间:+1.5s", "得分加成:+10.0%" }, rows.Select(r => r.SkillName.text + r.SkillNum.text).ToArray());

            Click(view.ConfirmBtn);
            Host.RunFrames(1);
            Assert.Empty(All<PetPromoteView>());
            Assert.False(ApplicationFacade.GetInstance().HasMediator(PetPromoteMediator.NAME));
        });
    }

    [Fact]
    public void TheLotteryOpensOnceFromItsButtonAndItsCloseFreesTheButton()
    {
        InUpgradeMain(p => { }, control =>
        {
            Click(control.LotteryBtn);
            Click(control.LotteryBtn);
            Assert.Single(All<LotteryView>());
            Assert.Equal("Gongyong05_Bth", control.LotteryBtn.normalSprite);

            All<LotteryView>().Single().DestorySelf();
            Host.RunFrames(1);
            Assert.Empty(All<LotteryView>());
            Assert.Equal("Gongyong04_Bth", control.LotteryBtn.normalSprite);
            Click(control.LotteryBtn);
            Assert.Single(All<LotteryView>());
        });
    }
}
