/*
 * Tests of the branches behind player actions: platform flags, save fields set before the scene
 * loads, and singleton switches changed after it loads choose each case. Saved values are read
 * back through a new SaveDataManager. Each test starts from Play.Load, so these settings do not
 * carry over from one test to the next.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The rules, branches and error paths behind what the player does.
/// </summary>
public class RuleTests
{
    [Fact]
    public void QuitDialog_ChannelExitQuitsOnlyWhenTheChannelAgrees()
    {
        Play.Load("main");
        // With channel exit supported, a notification where the channel declines must not quit,
        // while the quit button still does.
        Play.Platform.channelExitSupported = true;
        PlatformMessageHandle.getInstance().channelExitNotify(true, false);
        Assert.False(Engine.QuitCalled);
        Play.Show("quitGame");
        Play.Click("btnQuitGame");
        Assert.True(Engine.QuitCalled);
    }

    [Fact]
    public void PauseScreen_FromSlotsSavesAndLoads_AndNoAdOnceAdsAreRemoved()
    {
        // Starting in slots with ads removed means showing the pause screen requests no
        // interstitial.
        Play.Load("slots", save => { save.gems = 7; save.ADCanceled = 1; });
        Play.Show("pauseScreen");
        Assert.DoesNotContain("ad Interstitial", Play.Log.ToString());
        Play.Click("btnGotoMainmenu");
        Assert.Equal("loading", Engine.SceneName);
        Assert.Equal("start", Play.Data.gotoSceneName);
        // The main-menu button is expected to record LastSceneIndex 2 for slots and store the
        // save. A new SaveDataManager reads 7 gems back from PlayerPrefs.
        Assert.Equal(2, Play.Data.LastSceneIndex);
        Assert.Equal(7, new SaveDataManager()._dataManager.gems);
    }

    [Fact]
    public void Shop_ThirdPartyPayShowsTheBigPacksWithTheSaleBadge()
    {
        Play.Load("main");
        // Turning on third-party pay adds a fifth gem row, singleGem4, with a sale badge. Without
        // it, PlayerTests finds only three gem rows.
        SwitchControl.Instance.bUse3rdPay = true;
        Play.OpenShop();
        Assert.True(Play.Get<singleGemsData>("singleGem4").saleIcon.activeSelf);
        Assert.Equal(5, Play.Find("singleGemsParent").transform.childCount);
    }

    [Fact]
    public void Shop_DailyAdCapGreysBothAdRows()
    {
        // A daily ad count of 20 is treated as the cap, so both ad rows' buy buttons turn gray.
        Play.Load("main", save => save.dailyADRewardNum_shop = 20);
        Play.OpenShop();
        Assert.Equal(Color.gray, Play.Get<singleGemsData>("singleGem0").btnBuy.GetComponent<UISprite>().color);
        Assert.Equal(Color.gray, Play.Get<singleCoinsData>("singleCoin0").btnBuy.GetComponent<UISprite>().color);
    }

    [Fact]
    public void RemoveAds_BoughtGreysTheRowAndStaysGreyOnTheNextBuild()
    {
        Play.Load("main");
        Play.OpenShop();
        // The unpaid first attempt leaves ADCanceled at 0. Only the paid one sets it to 1 and
        // grays the buy label.
        Play.Click("singleGem1", "OnButtonClicked");
        Assert.Equal(0, Play.Data.ADCanceled);
        Play.Platform.billingPaid = true;
        Play.Click("singleGem1", "OnButtonClicked");
        Assert.Equal(1, Play.Data.ADCanceled);
        Assert.Equal(Color.gray, Play.Get<singleGemsData>("singleGem1").buyWrod.GetComponent<UILabel>().color);

        // Reloading with ADCanceled already 1 checks that a newly built shop grays the button in
        // the slots scene too.
        Play.Load("slots", save => save.ADCanceled = 1);
        Play.OpenShop();
        Assert.Equal(Color.gray, Play.Get<singleGemsData>("singleGem1").btnBuy.GetComponent<UISprite>().color);
    }

    [Fact]
    public void RestorePurchase_OnlyAFoundPurchaseRemovesAds()
    {
        Play.Load("main");
        shopContor shop = Play.OpenShop();
        // With restoreFound false the first literal is shown as the tip and ads stay on. Setting
        // it to true gives the second literal and sets ADCanceled to 1.
        shop.OnRestorePurchaseClicked();
        Assert.Equal("恢复失败", Play.Tip);
        Assert.Equal(0, Play.Data.ADCanceled);
        Play.Platform.restoreFound = true;
        shop.OnRestorePurchaseClicked();
        Assert.Equal("恢复成功!", Play.Tip);
        Assert.Equal(1, Play.Data.ADCanceled);
    }

    [Fact]
    public void Iap_OfflinePurchaseCredits_AndAPaidAnswerForAnotherProductDoesNot()
    {
        Play.Load("main");
        Play.OpenShop();
        // With the net flagged as disconnected, a paid purchase still adds its 50 gems.
        NetManager.Instance.NetConnected = false;
        Play.Platform.billingPaid = true;
        Play.Click("singleGem2", "OnButtonClicked");
        Assert.Equal(50, Play.Data.gems);

        // A late paid notification for BuyGem_RMB5, a different product from the one bought, must
        // leave gems at 50.
        PlatformMessageHandle.getInstance().paynotify(true, (int)IAPManager.IapType.BuyGem_RMB5, "late", 0);
        Assert.Equal(50, Play.Data.gems);
    }

    [Fact]
    public void OrderCheck_NothingPendingShowsNoTip_APaidOrderIsReportedButNotGrantedTwice()
    {
        Play.Load("main");
        // Loading the scene with no pending order is expected to leave the tooltip text null.
        Assert.Null(Play.Tip);
        IAPManager.IapType checkedType = IAPManager.IapType.None;
        IAPManager.Instance.onCherkOrderResult = type => checkedType = type;
        Play.Platform.pendingOrderIapType = (int)IAPManager.IapType.BuyGem_RMB5;
        // A pending BuyGem_RMB5 order is reported to the callback and shows BuySucess, but gems
        // stay at 0.
        IAPManager.Instance.CheckOrder();
        Assert.Equal(Words.BuySucess, Play.Tip);
        Assert.Equal(IAPManager.IapType.BuyGem_RMB5, checkedType);
        Assert.Equal(0, Play.Data.gems);
    }

    [Fact]
    public void OfferWall_PaysCoinsOnlyOnSuccess_InTheSlotsSceneToo()
    {
        Play.Load("slots");
        shopContor shop = Play.OpenShop();
        // offerWallCount starts at 0, so the first click pays nothing. At 25 the click adds 25
        // coins and updates the label, in slots as well as main.
        shop.OnOfferWallClicked();
        Assert.Equal(0, Play.Data.coins);
        Play.Platform.offerWallCount = 25;
        shop.OnOfferWallClicked();
        Assert.Equal(25, Play.Data.coins);
        Assert.Equal("25", Play.Get<UILabel>("coinNum").text);
    }

    [Fact]
    public void NotEnoughGems_ChargesNothingAndOffersTheShopsGemTab_TheTipHides()
    {
        Play.Load("main", save => save.gems = 5);
        Play.OpenShop(shopContor.labelType.COIN);
        // With 5 gems, both the coin row (10 in PlayerTests) and prop row 1 (20) are too dear.
        Play.Click("singleCoin1", "OnButtonClicked");
        Play.Click("singleProp1", "OnButtonClicked");
        Assert.Equal(Words.NotEnoughGem, Play.Tip);
        Assert.True(Play.Get<Tooltip>("Tooltip").btnToShop.activeSelf);
        // The tip's button is expected to switch the shop to the gem tab.
        Play.Click("btnToShop");
        Assert.True(Play.Find("singleGemsParent").activeSelf);
        Assert.False(Play.Find("singleCoinsParent").activeSelf);
        // The tip must be gone by 2.1 seconds. Nothing was charged, and closing the shop spawns no
        // coins.
        Engine.Step(2.1f);
        Assert.False(Play.Find("Tooltip").activeSelf);
        Assert.Equal(5, Play.Data.gems);
        Assert.Equal(0, Play.Data.coins + Play.Data.skill1Num);
        Play.Find("shop").SetActive(false);
        Engine.Step(1f);
        Assert.Equal(0, Play.Spawned(EItemSpVaule.Coin1));
    }

    [Fact]
    public void DailyKeyLimit_StopsThePurchaseWhenUsedUp_AndCountsNothingWhenOff()
    {
        Play.Load("main", save => { save.gems = 100; save.dailyBuyKeyCnt_shopKey = 0; });
        Play.OpenShop(shopContor.labelType.PROP);
        // A daily key count of 0 blocks the purchase with the literal tip, and no gems or keys
        // change.
        Play.Click("singleProp5", "OnButtonClicked");
        Assert.Equal("今日购买次数已用完！", Play.Tip);
        Assert.Equal(100, Play.Data.gems);
        Assert.Equal(0, Play.Data.key1Num);

        // With the limit off, prop row 6 buys 3 keys for 80 gems (100 to 20) despite the count
        // being 0.
        SwitchControl.Instance.bBuyKeyLimit = false;
        Play.Click("singleProp6", "OnButtonClicked");
        Assert.Equal(3, Play.Data.key1Num);
        Assert.Equal(20, Play.Data.gems);
        Assert.Equal(Words.BuySucess, Play.Tip);
    }

    [Fact]
    public void DailyCounters_StartAgainOnANewDay_AndAreKeptOnTheSameDay()
    {
        Play.Load("main", save => { save.dailyADRewardNum_shop = 20; save.dailyBuyKeyCnt_shopKey = 0; save.dailyGemNum = 3; });
        // Saving on the same day keeps all three counters as they were: 20, 0 and 3.
        SaveDataManager.Instance.Save(HeroType.Tomato);
        DataManager today = new SaveDataManager()._dataManager;
        Assert.Equal(new[] { 20, 0, 3 }, new[] { today.dailyADRewardNum_shop, today.dailyBuyKeyCnt_shopKey, today.dailyGemNum });

        // Setting the stored day to yesterday makes the next Save start the day again: ad count 0,
        // key count 5 and gem count 0. The day is then stored as the same value as the first
        // save's.
        Play.Data.day = System.DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd");
        SaveDataManager.Instance.Save(HeroType.Tomato);
        DataManager nextDay = new SaveDataManager()._dataManager;
        Assert.Equal(new[] { 0, 5, 0 }, new[] { nextDay.dailyADRewardNum_shop, nextDay.dailyBuyKeyCnt_shopKey, nextDay.dailyGemNum });
        Assert.Equal(today.day, nextDay.day);
    }

    [Fact]
    public void Gems_SavedCountsLoad_OneCollectedFlies_AndSixDoNotMix()
    {
        Play.Load("main", save => save.gemNum[(int)GemType.Yellow] = 2);
        GemManager manager = Play.Get<GemManager>("GemManager");
        // Saving 2 in gemNum[Yellow] is expected to show up as count 2 in manager.gems[2].
        Assert.Equal(2, manager.gems[2].count);
        Assert.Equal(new Vector2(0.75f, 0.5f), Play.Get<MeshRenderer>("gem3").material.mainTextureOffset);
        Assert.Equal(new Vector2(0.75f, 0f), Play.Get<MeshRenderer>("gem1").material.mainTextureOffset);

        // After collecting one Red gem and 4 seconds, the saved Red count and the daily gem count
        // are each 1, and the teaching view shows GetGem until it is clicked.
        manager.GetGem(GemType.Red);
        Engine.Step(4f);
        Assert.Equal(1, Play.Data.gemNum[(int)GemType.Red]);
        Assert.Equal(1, Play.Data.dailyGemNum);
        Assert.Equal("GetGem", Play.Get<TeachManager>("TeachManager").teachView.text);
        Play.Click("teachView");
        Assert.False(Play.Find("teachView").activeSelf);

        // The loop adds Gem2 through Gem6 by incrementing the enum, which requires those members
        // to have consecutive values.
        for (EItemSpVaule gem = EItemSpVaule.Gem2; gem <= EItemSpVaule.Gem6; gem++)
        {
            manager.AddGem(gem);
        }
        Assert.Equal(3, Play.Data.gemNum[(int)GemType.Yellow]);
        // Five added gems bring Yellow only from 2 to 3, and adding Gem7 clears it to 0.
        manager.AddGem(EItemSpVaule.Gem7);
        Assert.Equal(0, Play.Data.gemNum[(int)GemType.Yellow]);
        manager.ClearGemCount();
        Assert.All(manager.gems, gem => Assert.Equal(0, gem.count));
    }

    [Fact]
    public void GetHint_300CoinGiftShows300_ItemsWithoutACounterCreditNothing_ComboHides()
    {
        Play.Load("main");
        GetHintManager hints = Play.Get<GetHintManager>("GetHintManager");
        // The 300-coin gift shows the num_n06_n8 sprite, credits 300 after 3 seconds and marks the
        // Tomato gift as done.
        hints.ShowHint_300Coins();
        Assert.Equal("num_n06_n8", Play.Get<GetHint>("getHint001").num.spriteName);
        Engine.Step(3f);
        Assert.Equal(300, Play.Data.coins);
        Assert.Equal(1, Play.Data.gift4FstNoCoin[(int)HeroType.Tomato]);

        // A Gem1 spawned off the table has no coin counter, so its hint adds no coins.
        gameManager.Instance._itemManager.SpawnMultiple((int)EItemSpVaule.Gem1, 1, SpawnPosType.POS_TableOut, 0.1f);
        hints.ShowHint(Play.Get<ItemUnit>("item001"));
        Engine.Step(3f);
        Assert.Equal(300, Play.Data.coins);

        // Passing false to ShowComboReward shows the gem icon, and the combo reward hides within 2
        // seconds.
        hints.ShowComboReward(false);
        Assert.True(hints.comboRewardIcon_gem.activeSelf);
        Assert.False(hints.comboRewardIcon_coin.activeSelf);
        Engine.Step(2f);
        Assert.False(hints.comboReward.activeSelf);
    }

    [Fact]
    public void FruitMachine_FixedEggAnd777_ThenRandom_ReelsStopInOrder()
    {
        Play.Load("main", save => save.allLabaNum[(int)HeroType.Tomato] = 1);
        FruitMachine machine = Play.Get<FruitMachine>("FruitMachine");
        // With one spin already counted for Tomato, the next result is fixed at 5. A second Begin
        // while spinning returns -2, and the spin pays one Egg2.
        Assert.Equal(5, machine.Begin());
        Assert.Equal(-2, machine.Begin());
        Engine.Step(8f);
        Assert.Equal(1, Play.Spawned(EItemSpVaule.Egg2));

        // The third spin is fixed at 4 and pays 30 Coin3 items within 12 seconds.
        Assert.Equal(4, machine.Begin());
        Engine.Step(12f);
        Assert.Equal(30, Play.Spawned(EItemSpVaule.Coin3));

        // After the fixed results, a seeded random spin is tracked frame by frame.
        UnityEngine.Random.InitState(1);
        int result = machine.Begin();
        int[] lastMove = new int[3];
        Vector2[] offsets = new Vector2[3];
        for (int frame = 1; machine.IsRunning; frame++)
        {
            Engine.Step(0f);
            for (int reel = 0; reel < 3; reel++)
            {
                Vector2 offset = machine._Slots[reel].GetComponent<MeshRenderer>().material.mainTextureOffset;
                // lastMove keeps the last frame on which each reel's texture offset changed, so
                // when the spin ends it holds each reel's stopping frame. Reel 0 must stop before
                // reel 1, and reel 1 before reel 2.
                lastMove[reel] = offset.Equals(offsets[reel]) ? lastMove[reel] : frame;
                offsets[reel] = offset;
            }
        }
        Assert.True(lastMove[0] < lastMove[1] && lastMove[1] < lastMove[2]);
        Assert.InRange(result, -1, 5);
    }

    [Fact]
    public void FruitMachineConfig_DrawsByCumulativeWeight()
    {
        // This reads the config straight from BaseDataManager, with no scene loaded.
        FruitMachineBaseData data = new BaseDataManager()._fruitMachineBaseData;
        Assert.Equal(6, data.GetSize());
        // A roll of 30 still lands in entry 0 for Tomato and 31 lands in entry 1, so entry 0's
        // cumulative weight ends at 30. A roll of 100 falls in the last of the six entries.
        Assert.Equal(0, data.GetIndex(30, (int)HeroType.Tomato));
        Assert.Equal(1, data.GetIndex(31, (int)HeroType.Tomato));
        Assert.Equal(5, data.GetIndex(100, (int)HeroType.Pumpkin));
        // For entry 4, the expected result changes between 50 and 51.
        Assert.True(data.blnSame(4, 50, 0));
        Assert.False(data.blnSame(4, 51, 0));
    }
}
