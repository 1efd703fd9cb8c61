/*
 * J12 avatars, J13 growing skills, J14 pets, J15 pet eggs and pet notices: through the shop page
 * of the example's start, and the rules and checks they rest on.
 */
using System;
using System.Linq;
using GameServer;
using UnityEngine;
using Xunit;

public class PetAvatarTests : GameTest
{
    private static void StartAs(Action<PlayerState> change)
    {
        // The change is applied before the three seconds run, so the loaded screens already
        // reflect it.
        GameHost.Start();
        change(Player);
        Engine.Run(3f);
        Assert.Contains("MainView", Screens);
    }

    private static void OpenShop(string part)
    {
        Do("click MainView.MyShopButton");
        // The tab button's name is built as "My" + part + "ShopButton".
        Do("click ShopView.My" + part + "ShopButton");
    }

    /// <summary>Whether the pet page's icon of that pet shows it in use.</summary>
    private static bool IconInUse(string petID)
    {
        // The pet icons are found by the pet's id used as their object name.
        return GameObject.Find(petID).GetComponent<PetIconItemView>().SelectFlag.activeSelf;
    }

    [Fact]
    public void AvatarIsBoughtAndPutOn()
    {
        // 8000 coins buy the 2000 avatar and then the 6000 avatar, leaving 0. The 800 experience
        // shows as level 3.
        StartAs(p => { p.Coin = 8000; p.Exp = 800; });
        OpenShop("Avatar");
        Assert.Equal("开始游戏", Label("AvatarView/SelectGroup/lable"));
        Assert.Equal("3", Label("MainView/LVLable"));
        Do("click AvatarmodelView.SelectRightItemButton");
        Assert.Equal("宇航员", Label("AvatarView/AvatarName"));
        // The same button buys, then selects ("选择") once owned, then starts the game once in use.
        Do("click AvatarmodelView.MyBuyButton");
        Assert.Contains(4001002, Player.Avatars);
        Do("click AvatarmodelView.SelectRightItemButton");
        Do("click AvatarmodelView.SelectRightItemButton");
        Assert.Equal("飞行员", Label("AvatarView/AvatarName"));
        Assert.Equal("6000", Label("AvatarView/PriceGroup/lable"));
        Do("click AvatarmodelView.MyBuyButton");
        Assert.Contains(4001004, Player.Avatars);
        Assert.Equal("0", Label("MainView/CoinNumLable"));
        Assert.Equal("选择", Label("AvatarView/SelectGroup/lable"));
        Do("click AvatarmodelView.MyBuyButton");
        Assert.Equal(4001004, Player.CurAvatar);
        Assert.Equal("更换装扮成功", Label("toastView/lable"));
        Assert.Equal("开始游戏", Label("AvatarView/SelectGroup/lable"));
        Do("click AvatarmodelView.MyBuyButton");
        Assert.Contains("ReadyView", Screens);
    }

    [Fact]
    public void AvatarPageShownBeforeTheDataLoadsRaisesNoError()
    {
        StartGame();
        Service.HasLoadNetData = false;
        // Console output is captured so that any logged exception text can be searched for. It is
        // restored in finally, so later tests write to the real console even if opening fails.
        System.IO.TextWriter console = Console.Out;
        System.IO.StringWriter log = new System.IO.StringWriter();
        Console.SetOut(log);
        try
        {
            OpenShop("Avatar");
        }
        finally
        {
            Console.SetOut(console);
        }
        Assert.DoesNotContain("Exception:", log.ToString());
    }

    [Fact]
    public void AvatarAboveTheLevelOrPriceIsRefused()
    {
        // The default player has 5000 coins and is below level 3.
        StartGame();
        OpenShop("Avatar");
        Do("click AvatarmodelView.SelectRightItemButton");
        Do("click AvatarmodelView.MyBuyButton");
        Assert.Equal("需要达到3级才能购买", Label("toastView/lable"));
        Do("click AvatarmodelView.SelectRightItemButton");
        Do("click AvatarmodelView.SelectRightItemButton");
        Do("click AvatarmodelView.MyBuyButton");
        Assert.Contains("TwoButtonConfirmView", Screens);
        Assert.StartsWith("金币不足", Label("TwoButtonConfirmView/Text"));
        Do("click TwoButtonConfirmView.MyOKButton");
        Assert.Contains("BuyCoinView", Screens);
        // Neither refusal buys anything or spends coins.
        Assert.Equal(new[] { 4001001 }, Player.Avatars.ToArray());
        Assert.Equal(5000, Player.Coin);
    }

    [Fact]
    public void BuyAvatarCallMarksTheAvatarOwned()
    {
        StartAs(p => p.Coin = 8000);
        // The purchase is requested straight through the buy service, without the shop page.
        ServiceManager.Instance.Request(ServiceManager.Instance._BuyService.BuyAvatarrAction, "4001004");
        Engine.Run(1f);
        Assert.True(ObjectManager.MyPkgModel.GetAvatarDataByID(4001004).IsOwn);
        Assert.Contains(4001004, Player.Avatars);
    }

    [Fact]
    public void GrowingSkillUpgradesForItsRisingPrice()
    {
        // From 5000 coins, the upgrades cost 2000 and then 3000, which leaves 0. A third upgrade
        // brings up the confirm screen and leaves the skill at level 3.
        StartGame();
        OpenShop("Growing");
        Assert.Equal("LV1/5", Label("超级奖励强化/LevelLabel"));
        Assert.Equal("2000", Label("超级奖励强化/PriceLabel"));
        Do("click 超级奖励强化.MyUpgradeButton");
        Assert.Equal("LV2/5", Label("超级奖励强化/LevelLabel"));
        Assert.Equal("3000", Label("超级奖励强化/PriceLabel"));
        Assert.Equal("3000", Label("MainView/CoinNumLable"));
        Assert.Equal(3000, Player.Coin);
        Do("click 超级奖励强化.MyUpgradeButton");
        Assert.Equal(0, Player.Coin);
        Do("click 超级奖励强化.MyUpgradeButton");
        Assert.Contains("TwoButtonConfirmView", Screens);
        Assert.Equal(3, Player.Skills.First(s => s.Id == 6001001).Level);
        Assert.Equal("0", Label("MainView/CoinNumLable"));
    }

    [Fact]
    public void SkillAtItsTopLevelIsNotUpgraded()
    {
        // At level 5 of 5 the price shows "MAX". A click neither charges coins nor opens the
        // confirm screen.
        StartAs(p => p.Skills.First(s => s.Id == 6001002).Level = 5);
        OpenShop("Growing");
        Assert.Equal("LV5/5", Label("道具强化/LevelLabel"));
        Assert.Equal("MAX", Label("道具强化/PriceLabel"));
        Do("click 道具强化.MyUpgradeButton");
        Assert.Equal(5000, Player.Coin);
        Assert.DoesNotContain("TwoButtonConfirmView", Screens);
    }

    [Fact]
    public void PetInUseIsChosenFromTheCarousel()
    {
        StartGame();
        OpenShop("Pet");
        Assert.Equal("小火龙", Label("PetModelData/PetNameLable"));
        Assert.Equal("LV2", Label("PetModelData/PetLevelLable"));
        Assert.Equal("使用中", Label("PetModelData/UseButtonLable"));
        Assert.True(IconInUse("3001001"));
        Assert.False(IconInUse("3001002"));
        // Turning the carousel shows another pet without changing the one in use, until the use
        // button is pressed.
        Do("click MyGrid.LeftTurn");
        Assert.Equal("机器猫", Label("PetModelData/PetNameLable"));
        Assert.Equal("使用", Label("PetModelData/UseButtonLable"));
        Do("click PetmodelView.MyUseButton");
        Assert.Equal(3001002, Player.CurPet);
        Assert.Equal("使用中", Label("PetModelData/UseButtonLable"));
        Assert.True(IconInUse("3001002"));
        Assert.False(IconInUse("3001001"));
        // Clicking the icon of the earlier pet only shows it; it stays out of use ("使用").
        Do("click 3001001");
        Assert.Equal("小火龙", Label("PetModelData/PetNameLable"));
        Assert.Equal("使用", Label("PetModelData/UseButtonLable"));
    }

    [Fact]
    public void OnlyPetIsPutToUseWhenThePetPageOpens()
    {
        StartAs(p =>
        {
            // With the pet in use removed and CurPet cleared, opening the page puts the one
            // remaining pet to use.
            p.Pets.RemoveAll(pet => pet.Id == 3001001);
            p.CurPet = 0;
        });
        OpenShop("Pet");
        Assert.Equal(3001002, Player.CurPet);
        Assert.True(ObjectManager.MyPkgModel.PetList[0].IsUsing);
    }

    [Fact]
    public void PetBonusesFollowLevelAndConfig()
    {
        StartGame();
        // Level 1 of this pet has no clone and its skill still locked; level 2 gives the numbers
        // checked below, compared to 4 decimals.
        PetData low = PackageFactory.GetPetData(3001001, 1);
        Assert.Equal(0, low.CloneNum);
        Assert.Equal("尚未解锁", low.SkillDetail);
        PetData high = PackageFactory.GetPetData(3001001, 2);
        Assert.Equal(1, high.CloneNum);
        Assert.Equal(7, high.ExtraAdd);
        Assert.Equal(0.7f, high.FeverAdd, 4);
        Assert.Equal(0.3f, high.CloneTimePct, 4);
    }

    [Fact]
    public void EggHatchesANewPetThenLevelsAnOwnedOne()
    {
        // Each egg costs 100 cream: 300 goes to 200 after the first.
        StartAs(p => p.Cream = 300);
        OpenShop("Pet");
        Do("click PetmodelView.MyBuyEggButton");
        Assert.Contains("GetAPetNoticeView", Screens);
        Assert.Equal("星星兔", Label("GetAPetNoticeView/PetNameLable"));
        Assert.Equal("LV1", Label("GetAPetNoticeView/PetLevelLable"));
        Assert.Equal("200", Label("MainView/CreamNumLable"));
        Assert.Equal(200, Player.Cream);
        Assert.Contains("3001003", GameHost.Labels());
        Do("click GetAPetNoticeView.MyCloseButton");
        Assert.DoesNotContain("GetAPetNoticeView", Screens);
        Assert.Contains("ShopView", Screens);
        Do("click PetmodelView.MyBuyEggButton");
        Do("click GetAPetNoticeView.MyCloseButton");
        // The newly hatched pet 3001003 is put to use before the third egg. The second egg added
        // one more pet, so the count ends at 4 once the third egg only levels up 3001003.
        Do("click 3001003");
        Do("click PetmodelView.MyUseButton");
        Assert.Equal("LV1", Label("PetModelData/PetLevelLable"));
        Do("click PetmodelView.MyBuyEggButton");
        Assert.Contains("PetLevelUpNoticeView", Screens);
        Assert.Equal("LV2", Label("PetLevelUpNoticeView/PetLevelLable"));
        Assert.Equal("LV2", Label("PetModelData/PetLevelLable"));
        Assert.Equal(2, ObjectManager.MyPkgModel.PetList.Find(p => p.PetID == 3001003).PetLevel);
        Assert.Equal(4, ObjectManager.MyPkgModel.PetList.Count);
        Do("click PetLevelUpNoticeView.MyCloseButton");
        Assert.DoesNotContain("PetLevelUpNoticeView", Screens);
    }

    [Fact]
    public void EggWithTooLittleCreamIsRefused()
    {
        // 50 cream is below the egg's price, so the shop shows a toast and the player keeps the 2
        // starting pets.
        StartAs(p => p.Cream = 50);
        OpenShop("Pet");
        Do("click PetmodelView.MyBuyEggButton");
        Assert.Equal("价格不足", Label("toastView/lable"));
        Assert.Equal(2, Player.Pets.Count);
        Assert.DoesNotContain("GetAPetNoticeView", Screens);
    }
}
