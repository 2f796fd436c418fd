/*
 * Builds and runs the in-game shop with three tabs (gems, coins and props), filled with cloned row
 * templates from the shop base data when the shop starts. Each row component raises events back
 * here on a buy, an ad reward or an in-app purchase. The handlers update the saved counts in
 * DataManager, raise the UI update events, record tracking points and show tooltips. Coins bought
 * with gems add bonus table coins to a running total, which is spawned on the table when the shop
 * closes. Ad slots and the ad-removal slot are grayed out from the saved daily ad count and the
 * ad-removed flag.
 */
using UnityEngine;
using System.Collections.Generic;

public class shopContor : MonoBehaviour {

	/// <summary>
	/// Tab identifiers used by setLabel to pick which tab button to click.
	/// </summary>
	public enum labelType
	{
        GEM = 0,
		COIN = 1,
		PROP = 2,
	}
	
	public GameObject btnGems;
	public GameObject btnCoin;
	public GameObject btnProp;
	
    public GameObject singleGems;
    public GameObject singleCoins;
	public GameObject singleProps;
	
	public GameObject singleGemsParent;
	public GameObject singleCoinsParent;
	public GameObject singlePropsParent;
    public GameObject statusBar;

    public GameObject restoreButton;
	
	private TweenScale statusBarTS;

    private BaseDataManager _bdm;
    private DataManager _dataManager;

    public delegate void EnableHandler();
    /// <summary>
    /// Plain delegate field, called with no arguments each time the shop is enabled; DisableEvt is
    /// the matching event raised on disable.
    /// </summary>
    public EnableHandler EnableEvt;

    /// <summary>
    /// Row references kept from SetGemsData and setCoinData so the ad slots and the ad-removal slot
    /// can be grayed later; they stay null if those rows are never built.
    /// </summary>
    private singleGemsData ADReward_ShopGem;
    private singleCoinsData ADReward_ShopCoin;
    private singleGemsData DelAD_ShopGem;

    public delegate void UpdateUIHandler(bool bShakeNum);
    public event UpdateUIHandler UpdateUICoin;
    public event UpdateUIHandler UpdateUIGem;
    public event UpdateUIHandler UpdateUIProp_Skill1;
    public event UpdateUIHandler UpdateUIProp_Skill2;
    public event UpdateUIHandler UpdateUIProp_Key1;

    public delegate RewardMulti RewardMultiHandler(List<RewardInfo> list, bool toTable, bool showNow);
    public event RewardMultiHandler RewardMultiEvent;

    public delegate void DisableHandler();
    public event EnableHandler DisableEvt;
    /// <summary>
    /// Running total of bonus table coins from gem-to-coin purchases, emptied into the table by
    /// ExtraRewardCoinToTable.
    /// </summary>
    private int toTableCoin;

	// Use this for initialization
	void Start () {

        // The base data comes from whichever manager exists, gameManager first; if neither exists
        // _bdm stays null and none of the three lists are built.
        if (gameManager.Instance != null)
        {
            _bdm = gameManager.Instance._bdm;
        }
        else if (SlotManager.Instance != null)
        {
            _bdm = SlotManager.Instance._bdm;
        }
        _dataManager = SaveDataManager.Instance._dataManager;



         // Gems are built before coins because setCoinData may call ForbiddenDailyADReward, which
         // also grays the gem ad row assigned here.
         SetGemsData();
         setCoinData();
         setPropData();
	}
	
	/// <summary>
	/// The status bar tween is found once and then replayed from its start on every open.
	/// </summary>
	void OnEnable()
	{
		if (statusBar != null)
		{
            statusBar.SetActive(true);
			if(statusBarTS == null)
			{
				statusBarTS = statusBar.GetComponent<TweenScale>();
			}
            statusBarTS.ResetToBeginning();
            statusBarTS.PlayForward();
		}

        if (EnableEvt != null)
        {
            EnableEvt();
        }

	}
	
	/// <summary>
	/// The queued table coins are paid out before DisableEvt subscribers run.
	/// </summary>
	void OnDisable()
	{
        if (statusBar != null)
        {
            statusBar.SetActive(false);
        }

        ExtraRewardCoinToTable();

        if (DisableEvt != null)
        {
            DisableEvt();
        }

	}

    private bool testRmbSdk(int rmb)
    {
        return true;
    }

	void SetGemsData()
	{
        if (_bdm != null)
        {
            Dictionary<int, ShopBaseData.ShopGemUnit> gemsList = _bdm._shopBaseData.GetShopGemList();
            // Keys are read as 0..Count-1, so the gem dictionary must have contiguous keys from 0
            // or the lookup throws.
            for (int i = 0; i < gemsList.Count; i++)
			{
                // With third-party pay off, packs priced above 30 are skipped, but the index i is
                // still used for the name and slot role, so the rows that remain keep their
                // original indices.
                if (!SwitchControl.Instance.bUse3rdPay && gemsList[i].RMB > 30.0f)
                {
                    continue;
                }

                GameObject obj = GameObject.Instantiate(singleGems);
				obj.SetActive(true);
				
				obj.name = "singleGem" + i;
	
	            obj.transform.parent = singleGemsParent.transform;
				obj.transform.localScale = Vector3.one;

                singleGemsData gemsData = obj.GetComponent<singleGemsData>();

                gemsData.setData(gemsList[i], i);
                gemsData.RMBPayEvent += this.BuyIapSucceed_Gem;
                gemsData.PlayADEvent += PlayADSucceed_Gem;
                gemsData.CancelADEvent += CancelADSucceed_Gem;

                // Slot roles depend on the index: 0 is the free ad reward, 1 is the ad-removal
                // purchase (grayed at once if already bought), and the last index gets the sale
                // icon. With only two entries, index 1 never reaches the sale branch.
                if (i == 0)
                {
                    ADReward_ShopGem = gemsData;
                }
                else if (i == 1)
                {
                    DelAD_ShopGem = gemsData;
                    if (_dataManager.ADCanceled == 1)
                    {
                        ForbiddenDelAD();
                    }
                }
                else if (i == gemsList.Count - 1)
                {
                    gemsData.saleIcon.SetActive(true);
                }
			}
		}
    }

    /// <summary>
    /// The amount is (num + 0) * 1.0, so a pack of 60 grants 60 gems; UpdateUIGem is raised with
    /// shaking on.
    /// </summary>
    public void BuyIapSucceed_Gem(singleGemsData sender)
    {
        int giveRatio = 0;
        float ratio = 1.0f;
        _dataManager.UpdateGemsNum((int)((sender.Data.num + giveRatio) * ratio));

        if (UpdateUIGem != null)
        {
            UpdateUIGem(true);
        }
        Debug.Log("buy gems success");
    }

    /// <summary>
    /// The reward goes to the RewardMultiEvent subscriber with toTable false and showNow true,
    /// while the daily shop ad count goes up by one even with no subscriber; the 20-view limit is
    /// only checked when the coin rows are built.
    /// </summary>
    public void PlayADSucceed_Gem(singleGemsData sender)
    {
        if (RewardMultiEvent != null)
        {
            List<RewardInfo> rewardInfoList = new List<RewardInfo>();
            RewardInfo reward = new RewardInfo();
            reward.type = 6;
            reward.count = sender.Data.num;
            rewardInfoList.Add(reward);
            RewardMultiEvent(rewardInfoList,false,true);
        }

        _dataManager.UpdataDailyADRewardNum_shop(1);
    }

    /// <summary>
    /// Saving ADCanceled as 1 makes later builds of the gem list gray the ad-removal row from the
    /// start.
    /// </summary>
    public void CancelADSucceed_Gem(singleGemsData sender)
    {
        _dataManager.ADCanceled = 1;
        ForbiddenDelAD();
    }

    public void OnRestorePurchaseClicked()
    {
        IAPManager.Instance.RestorePurchase(RestorePurchaseSucceed);
    }

    public void RestorePurchaseSucceed()
    {
        _dataManager.ADCanceled = 1;
        ForbiddenDelAD();
    }

    public void OnOfferWallClicked()
    {
        PlatformInterface.getInstance().OfferWall();
    }

    /// <summary>
    /// Called through unityPlatformMessageHandle when the platform reports an offer wall result; on
    /// success the reported count goes out as a single reward through RewardMultiEvent.
    /// </summary>
    public void OfferWallNotify(bool bResult, int count)
    {
        if (!bResult)
        {
            Debug.Log("OfferWall  failed");
            return;
        }

        if (RewardMultiEvent != null)
        {
            List<RewardInfo> rewardInfoList = new List<RewardInfo>();
            RewardInfo reward = new RewardInfo();
            reward.type = 1;
            reward.count = count;
            rewardInfoList.Add(reward);
            RewardMultiEvent(rewardInfoList, false, true);
        }
    }

    void setCoinData()
    {
        if (_bdm == null)
        {
            return;
        }

        // Same key layout rule as the gem list: keys 0..Count-1 must all exist.
        Dictionary<int, ShopBaseData.ShopCoinUnit> coinList = _bdm._shopBaseData.GetShopCoinList();
        singleCoinsData coinsData;
        for (int i = 0; i < coinList.Count; ++i)
        {
            GameObject obj = GameObject.Instantiate(singleCoins);
            obj.SetActive(true);
            obj.name = "singleCoin" + i;
            
            obj.transform.parent = singleCoinsParent.transform;
            obj.transform.localScale = Vector3.one;

            coinsData = obj.GetComponent<singleCoinsData>();

            coinsData.setData(coinList[i], i);

            coinsData.BuyEvent += BuyCoin;

            coinsData.PlayADEvent += PlayADSucceed_Coin;

            // Index 0 is the free ad coin row; once 20 or more shop ads were watched today, both
            // ad rows are grayed. The last row gets the sale icon.
            if (i == 0)
            {
                ADReward_ShopCoin = coinsData;

                    if (_dataManager.dailyADRewardNum_shop >= 20)
                    {
                        ForbiddenDailyADReward();
                    }
            }
            else if (i == coinList.Count - 1)
            {
                coinsData.saleIcon.SetActive(true);
            }
        }
    }

    /// <summary>
    /// The price is checked against the saved gem count before anything changes. For example, with
    /// 100 gems and a price of 30, UpdateGemsNum gets -30 and UpdateCoinNum gets the pack's num.
    /// Tracking uses ItemIndex - 1 as its slot.
    /// </summary>
    void BuyCoin(singleCoinsData sender)
    {
        if( _dataManager.gems >= sender.Data.GEM)
        {
            BuriedPoint.CollectUniqueChangeCoinPoint();
            BuriedPoint.CollectChangeCoinPoint(sender.ItemIndex - 1);

            _dataManager.UpdateGemsNum(sender.Data.GEM * -1);
            _dataManager.UpdateCoinNum(sender.Data.num);

            if (UpdateUICoin != null)
            {
                UpdateUICoin(true);
            }

            if (UpdateUIGem != null)
            {
                UpdateUIGem(false);
            }

            BuriedPoint.CollectChangeCoinPoint1(sender.ItemIndex - 1);
            Tooltip.Instance.ShowEasyTip(Words.BuySucess);

            // Bonus table coins are only queued here and are spawned when the shop is disabled.
            AddToTableCoin(sender.Data.tablecoins);
        }
        else
        {
            Debug.Log("buy coins faild");
            Tooltip.Instance.ShowTip(Words.NotEnoughGem, TooltipType.Button_toShop);
        }
    }

    public void PlayADSucceed_Coin(singleCoinsData sender)
    {
        if (RewardMultiEvent != null)
        {
            List<RewardInfo> rewardInfoList = new List<RewardInfo>();
            RewardInfo reward = new RewardInfo();
            reward.type = 1;
            reward.count = sender.Data.num;
            rewardInfoList.Add(reward);
            RewardMultiEvent(rewardInfoList,false,true);
        }

        _dataManager.UpdataDailyADRewardNum_shop(1);
    }

    void setPropData ()
	{
        if (_bdm != null)
        {
            Dictionary<int, ShopBaseData.ShopItemUnit> itemList = _bdm._shopBaseData.GetShopItemList();
			
			singlePropsData propsData = null;
            for (int i = 0; i < itemList.Count; i++)
			{
				GameObject obj = GameObject.Instantiate(singleProps);
				obj.SetActive(true);
				
				obj.name = "singleProp" + i;
	
	            obj.transform.parent = singlePropsParent.transform;
				obj.transform.localScale = Vector3.one;

                propsData = obj.GetComponent<singlePropsData>();
				
				propsData.setData(itemList[i], i);
				
				propsData.BuyEvent += BuyProp;
                propsData.BuyIapSucceedEvent += BuyIapSucceedNotify;

                if (i == 0)
                {
                    propsData.hotIcon.SetActive(true);
                }
                else if (i == (itemList.Count-1))
                {
                    propsData.saleIcon.SetActive(true);
                }
			}
		}
	}

    void BuyProp(singlePropsData sender)
    {
        if (_dataManager.gems >= sender.Data.GEM)
        {
            // With the key limit switch on, the saved daily counter must be above zero and is
            // lowered by one before the gems are taken, whatever item the row holds; the success
            // tip then shows how many remain.
            if (SwitchControl.Instance.bBuyKeyLimit)
            {
                if (_dataManager.dailyBuyKeyCnt_shopKey <= 0)
                {
                    Tooltip.Instance.ShowEasyTip("今日购买次数已用完！");
                    return;
                }

                _dataManager.dailyBuyKeyCnt_shopKey--;
            }

            _dataManager.UpdateGemsNum(sender.Data.GEM * -1);

            // Gem purchases grant only the first item and amount of the row, even for rows that
            // list several.
            AddPropItem(sender.Data.itemId[0], sender.Data.num[0], false, sender.ItemIndex);

            if (UpdateUIGem != null)
            {
                UpdateUIGem(false);
            }

            Debug.Log("buy props success");

            if (SwitchControl.Instance.bBuyKeyLimit)
            {
                Tooltip.Instance.ShowEasyTip(Words.BuySucess + "\r\n今日购买次数还剩：" + _dataManager.dailyBuyKeyCnt_shopKey);
            }
            else
            {
                Tooltip.Instance.ShowEasyTip(Words.BuySucess);
            }
        }
        else
        {
            Debug.Log("buy props faild");
            Tooltip.Instance.ShowTip(Words.NotEnoughGem, TooltipType.Button_toShop);
        }
    }

    /// <summary>
    /// Index 0 is the bundle row whose purchase grants two items (first and second entries); any
    /// other row grants only its first item.
    /// </summary>
    void BuyIapSucceedNotify(singlePropsData sender)
    {
        if (sender.ItemIndex == 0)
        {
            AddPropItem(sender.Data.itemId[0], sender.Data.num[0], true, sender.ItemIndex);
            AddPropItem(sender.Data.itemId[1], sender.Data.num[1], true, sender.ItemIndex);
        }
        else
        {
            AddPropItem(sender.Data.itemId[0], sender.Data.num[0], true, sender.ItemIndex);
        }
    }

    /// <summary>
    /// Adds num of the matching item to the saved counts, raises its UI event and records tracking
    /// points, with an extra point when the purchase was paid with real money. Ids that match none
    /// of the three branches grant nothing.
    /// </summary>
    private void AddPropItem(int itemId, int num, bool bRMBPaySucceed, int ItemIndex)
    {
        if (itemId == (int)EItemSpVaule.SCoin1)
        {
            BuriedPoint.CollectBuyItemPoint(0);

            _dataManager.updateSkill1Num(num);

            if (UpdateUIProp_Skill1 != null)
            {
                UpdateUIProp_Skill1(true);
            }

            BuriedPoint.CollectUniqueItemBuyerPoint();

            if (bRMBPaySucceed)
            {
                BuriedPoint.CollectBuyItem1Point(0);
            }
        }
        else if (itemId == (int)EItemSpVaule.SCoin2)
        {
            BuriedPoint.CollectBuyItemPoint(1);

            _dataManager.updateSkill2Num(num);

            if (UpdateUIProp_Skill2 != null)
            {
                UpdateUIProp_Skill2(true);
            }

            BuriedPoint.CollectUniqueItemBuyerPoint();

            if (bRMBPaySucceed)
            {
                BuriedPoint.CollectBuyItem1Point(1);
            }
        }
        else if (itemId == (int)EItemSpVaule.Key1)
        {
            // Key tracking takes ItemIndex - 5 as its slot.
            BuriedPoint.CollecBuyKeyPoint(ItemIndex - 5);
            _dataManager.updateKey1Num(num);

            if (UpdateUIProp_Key1 != null)
            {
                UpdateUIProp_Key1(true);
            }

            BuriedPoint.CollectKeyBuyerPoint();

            if (bRMBPaySucceed)
            {
                BuriedPoint.CollecBuyKey1Point(ItemIndex - 5);
            }
        }
    }

    /// <summary>
    /// Switches tabs by calling the tab button's OpenClose.OnClick, the same as a player tap.
    /// </summary>
    public void setLabel (labelType _lableType)
	{
		if(_lableType == labelType.COIN)
		{
			btnCoin.GetComponent<OpenClose>().OnClick();
		}
		else if(_lableType == labelType.GEM)
		{
			btnGems.GetComponent<OpenClose>().OnClick();
		}
		else if(_lableType == labelType.PROP)
		{
			btnProp.GetComponent<OpenClose>().OnClick();
		}
	}

	/// <summary>
	/// The scroll view sits on the parent of singlePropsParent; it is reset first so offsetY is
	/// measured from the top rest position and not added to the last scroll.
	/// </summary>
	public void MovePropsPanel (float offsetY)
	{
		singlePropsParent.transform.parent.GetComponent<UIScrollView>().ResetPosition();
		singlePropsParent.transform.parent.GetComponent<UIScrollView>().MoveRelative(new Vector3(0, offsetY, 0));
	}

    /// <summary>
    /// The null checks cover rows that were never built, for example when _bdm was null.
    /// </summary>
    public void ForbiddenDailyADReward()
    {
        if (ADReward_ShopGem != null)
        {
            GrayUIController.Instance.ChangeUISpriteToGray(ADReward_ShopGem.btnBuy.GetComponent<UISprite>(), true, false);
        }

        if (ADReward_ShopCoin != null)
        {
            GrayUIController.Instance.ChangeUISpriteToGray(ADReward_ShopCoin.btnBuy.GetComponent<UISprite>(), true, false);
        }
    }

    public void ForbiddenDelAD()
    {
        if (DelAD_ShopGem == null)
        {
            return;
        }

        GrayUIController.Instance.ChangeUISpriteToGray(DelAD_ShopGem.btnBuy.GetComponent<UISprite>(), true, false);
        // The buy label is grayed as well as the button sprite.
        DelAD_ShopGem.buyWrod.GetComponent<UILabel>().color = Color.gray;
    }

    public void AddToTableCoin(int count)
    {
        toTableCoin += count;
    }

    /// <summary>
    /// Returns without spawning when gameManager does not exist, and the total is kept rather than
    /// cleared, so it carries over to a later close.
    /// </summary>
    private void ExtraRewardCoinToTable()
    {
        if (gameManager.Instance == null)
        {
            return;
        }

        if (toTableCoin > 0)
        {
            gameManager.Instance._itemManager.SpawnMultiple(
                (int)EItemSpVaule.Coin1, toTableCoin, SpawnPosType.POS_TableCenter_together, 0.2f);
            toTableCoin = 0;
        }
    }
}
