/*
 * Player-level scenarios: each test loads a scene with Play.Load, then clicks, shows or calls what
 * a player or the platform would, and checks save data, labels, spawned items and host flags.
 * Engine.Step advances time so that delayed rewards, animations and spins can finish.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// One test for each thing a player does, run through the host's scenes as a player would.
/// </summary>
public class PlayerTests
{
    [Fact]
    public void QuitDialog_CloseAndContinueHideIt_QuitQuits()
    {
        Play.Load("main");
        // The dialog is shown again before each button because a click is expected to hide it.
        foreach (string button in new[] { "btnClose", "btnContunie" })
        {
            Play.Show("quitGame");
            Play.Click(button);
            Assert.False(Play.Find("quitGame").activeSelf);
        }
        Play.Show("quitGame");
        Play.Click("btnQuitGame");
        // Engine.QuitCalled is set by Application.Quit in the host.
        Assert.True(Engine.QuitCalled);
    }

    [Fact]
    public void PauseScreen_FreezesTimeWithAnAd_AndCloseOrContinueResumes()
    {
        Play.Load("main");
        foreach (string button in new[] { "btnClosePauseScreen", "btnCointine" })
        {
            Play.Show("pauseScreen");
            // Showing the pause screen is expected to stop time and request an interstitial ad,
            // and each close button must set timeScale back to 1.
            Assert.Equal(0f, Time.timeScale);
            Assert.Contains("ad Interstitial", Play.Log.ToString());
            Play.Click(button);
            Assert.False(Play.Find("pauseScreen").activeSelf);
            Assert.Equal(1f, Time.timeScale);
        }
        Play.Show("pauseScreen");
        // These handlers are reached by naming them in SendMessage on the pauseScreen object
        // itself. The platform is expected to log their names.
        Play.Click("pauseScreen", "OnFansLikeClicked");
        Play.Click("pauseScreen", "OnIniteFriendsClicked");
        Assert.Contains("fbFansLike", Play.Log.ToString());
        Assert.Contains("fbIniteFriends", Play.Log.ToString());
        Play.Click("btnGotoMainmenu");
        // Going to the main menu passes through the "loading" scene and stores "start" as the
        // destination.
        Assert.Equal("loading", Engine.SceneName);
        Assert.Equal("start", Play.Data.gotoSceneName);
    }

    [Fact]
    public void ShopBuild_RowsFromConfigWithPricesAndBadges()
    {
        Play.Load("main");
        Play.OpenShop();
        // With a fresh save and no third-party pay, there are three gem rows (singleGem3 is
        // absent) and four coin rows. Row 0 is the ad reward, row 1 carries the remove-ads panel,
        // and row 2's price sprite is num_5.
        Assert.Equal("icon_gem_ad", Play.Get<singleGemsData>("singleGem0").icon.spriteName);
        Assert.True(Play.Get<singleGemsData>("singleGem1").DelADPanel.activeSelf);
        Assert.Equal("num_5", Play.Get<singleGemsData>("singleGem2").numRmb.GetChild(0).GetComponent<UISprite>().spriteName);
        Assert.Null(Play.Find("singleGem3"));
        Assert.Equal(4, Play.Find("singleCoinsParent").transform.childCount);
        Assert.True(Play.Get<singleCoinsData>("singleCoin3").saleIcon.activeSelf);
        Assert.True(Play.Get<singlePropsData>("singleProp0").hotIcon.activeSelf);
        Assert.True(Play.Get<singlePropsData>("singleProp0").bRMBPay);
        Assert.True(Play.Get<singlePropsData>("singleProp6").saleIcon.activeSelf);
    }

    [Fact]
    public void BuyGemsWithMoney_UnpaidFails_PaidCredits()
    {
        Play.Load("main");
        Play.OpenShop();
        // billingPaid is false at first, so the platform reports a failed payment: the tip shows
        // Buyfail and no gems are added. Once it is paid, the same row adds 50 gems and updates
        // the gem label.
        Play.Click("singleGem2", "OnButtonClicked");
        Assert.Equal(Words.Buyfail, Play.Tip);
        Assert.Equal(0, Play.Data.gems);

        Play.Platform.billingPaid = true;
        Play.Click("singleGem2", "OnButtonClicked");
        Assert.Equal(Words.BuySucess, Play.Tip);
        Assert.Equal(50, Play.Data.gems);
        Assert.Equal("50", Play.Get<UILabel>("gemNum").text);
    }

    [Fact]
    public void FreeRewardsByAd_GrantGemsAndCoinsAndCountTheDay()
    {
        Play.Load("main");
        Play.OpenShop();
        // Each ad row is watched once: 10 gems plus 100 coins, and the daily shop ad count goes
        // from 0 to 2. The coin reward also opens rewardMulti, which a click closes.
        Play.Click("singleGem0", "OnButtonClicked");
        Play.Click("singleCoin0", "OnButtonClicked");
        Assert.Equal(10, Play.Data.gems);
        Assert.Equal(100, Play.Data.coins);
        Assert.Equal(2, Play.Data.dailyADRewardNum_shop);
        Assert.True(Play.Find("rewardMulti").activeSelf);
        Assert.Equal("100", Play.Get<UILabel>("coinNum").text);
        Play.Click("rewardMulti");
        Assert.False(Play.Find("rewardMulti").activeSelf);
    }

    [Fact]
    public void BuyCoinsWithGems_CoinsGoToTheTableWhenTheShopCloses()
    {
        // Starting from 15 gems, coin row 1 costs 10, leaving 5, and adds 1000 coins. The coins
        // are expected to appear as 10 Coin1 items only after the shop is hidden and 3 seconds
        // pass.
        Play.Load("main", save => save.gems = 15);
        Play.OpenShop(shopContor.labelType.COIN);
        Play.Click("singleCoin1", "OnButtonClicked");
        Assert.Equal(5, Play.Data.gems);
        Assert.Equal(1000, Play.Data.coins);
        Assert.Equal(Words.BuySucess, Play.Tip);

        Play.Find("shop").SetActive(false);
        Engine.Step(3f);
        Assert.Equal(10, Play.Spawned(EItemSpVaule.Coin1));
    }

    [Fact]
    public void BuyProps_WithGemsAndByIap()
    {
        Play.Load("main", save => save.gems = 50);
        Play.OpenShop(shopContor.labelType.PROP);
        // With 50 gems, prop row 1 costs 20 (50 to 30) and adds one skill1. The daily key count is
        // expected to read 4 at that point. Prop row 5 then adds a key from the remaining gems.
        Play.Click("singleProp1", "OnButtonClicked");
        Assert.Equal(1, Play.Data.skill1Num);
        Assert.Equal(30, Play.Data.gems);
        Assert.Equal(4, Play.Data.dailyBuyKeyCnt_shopKey);
        Play.Click("singleProp5", "OnButtonClicked");
        Assert.Equal(1, Play.Data.key1Num);

        Play.Platform.billingPaid = true;
        // The paid pack in row 0 adds 5 to each skill: skill1 goes from 1 to 6 and skill2 from 0
        // to 5.
        Play.Click("singleProp0", "OnButtonClicked");
        Assert.Equal(6, Play.Data.skill1Num);
        Assert.Equal(5, Play.Data.skill2Num);
        Assert.Equal("5", Play.Get<UILabel>("skill2Num").text);
    }

    [Fact]
    public void ShopTabsAndPropsScrolling()
    {
        Play.Load("main");
        shopContor shop = Play.OpenShop(shopContor.labelType.COIN);
        Assert.True(Play.Find("singleCoinsParent").activeSelf);
        Assert.False(Play.Find("singleGemsParent").activeSelf);
        // Changing tabs is expected to show only the chosen tab's parent.
        shop.setLabel(shopContor.labelType.PROP);
        Assert.True(Play.Find("propsPanel").activeSelf);
        Assert.False(Play.Find("singleCoinsParent").activeSelf);
        shop.MovePropsPanel(100f);
        shop.MovePropsPanel(100f);
        // Two moves of 100 leave y at 100, not 200, so the scroll is expected to stop at 100.
        Assert.Equal(100f, Play.Find("propsPanel").transform.localPosition.y);
    }

    [Fact]
    public void Gems_AllSevenMixIntoTheJackpot()
    {
        Play.Load("main");
        GemManager gems = Play.Get<GemManager>("GemManager");
        // GiftGems pauses the game and turns off touch input. After 5 seconds every gem count and
        // the saved Red count are 0 and the mix effect is playing, with the game still paused.
        // After 11 more seconds, 50 Coin1 items have spawned and play and touch are back.
        gems.GiftGems();
        Assert.True(gameManager.Instance.bPause);
        Assert.False(EasyTouch.GetEnabled());
        Engine.Step(5f);
        Assert.All(gems.gems, gem => Assert.Equal(0, gem.count));
        Assert.Equal(0, Play.Data.gemNum[(int)GemType.Red]);
        Assert.True(Play.Find("EFF_gemMix001").activeSelf);
        Assert.True(gameManager.Instance.bPause);
        Engine.Step(11f);
        Assert.Equal(50, Play.Spawned(EItemSpVaule.Coin1));
        Assert.False(gameManager.Instance.bPause);
        Assert.True(EasyTouch.GetEnabled());
    }

    [Fact]
    public void GetHint_FliesToItsCounterAndCredits()
    {
        Play.Load("main");
        // A single Coin3 is spawned and named item001. Its hint shows the num_n06_n3 sprite, and
        // after 3 seconds 5 coins are credited to the save and the label, and the hint hides.
        gameManager.Instance._itemManager.SpawnMultiple((int)EItemSpVaule.Coin3, 1, SpawnPosType.POS_TableCenter_together, 0.1f);
        Play.Get<GetHintManager>("GetHintManager").ShowHint(Play.Get<ItemUnit>("item001"));
        Assert.Equal("num_n06_n3", Play.Get<GetHint>("getHint001").num.spriteName);
        Engine.Step(3f);
        Assert.Equal(5, Play.Data.coins);
        Assert.Equal("5", Play.Get<UILabel>("coinNum").text);
        Assert.False(Play.Find("getHint001").activeSelf);
    }

    [Fact]
    public void FruitMachine_SpinsToAFixedFirstResultAndResolvesIt()
    {
        Play.Load("main");
        FruitMachine machine = Play.Get<FruitMachine>("FruitMachine");
        // A fresh save (allLabaNum 0) makes the first spin return 0. It runs for under 6 seconds,
        // pays 10 Coin1 items and counts one spin for Tomato.
        Assert.Equal(0, machine.Begin());
        Assert.True(machine.IsRunning);
        Engine.Step(6f);
        Assert.False(machine.IsRunning);
        Assert.Equal(10, Play.Spawned(EItemSpVaule.Coin1));
        Assert.Equal(1, Play.Data.allLabaNum[(int)HeroType.Tomato]);
    }

    [Fact]
    public void PlatformMessages_ReachTheirHandlers()
    {
        Play.Load("main");
        PlatformMessageHandle handle = PlatformMessageHandle.getInstance();
        bool watched = false;
        // The host's ad call completes at once, so the callback has already run when the assert is
        // reached.
        ADManager.Instance.advertisement(ADManager.ADType.FromShopGemPage, () => watched = true);
        Assert.True(watched);

        bool restored = false;
        IAPManager.Instance.RestorePurchase(() => restored = true);
        // The restore callback is expected to run when the platform's restore notification
        // arrives.
        handle.restorePurchaseNotify(true, "1");
        Assert.True(restored);

        Play.OpenShop();
        // The shop is opened first, and an offer-wall notification of 40 is expected to add 40
        // coins.
        handle.OfferWallNotify(true, 40);
        Assert.Equal(40, Play.Data.coins);

        IAPManager.IapType checkedType = IAPManager.IapType.None;
        IAPManager.Instance.onCherkOrderResult = type => checkedType = type;
        // The order check passes the IapType it received to onCherkOrderResult unchanged.
        handle.checkNotify(true, (int)IAPManager.IapType.BuyGem_RMB60, 0, "order");
        Assert.Equal(IAPManager.IapType.BuyGem_RMB60, checkedType);

        handle.channelExitNotify(true, true);
        Assert.True(Engine.QuitCalled);
    }
}
