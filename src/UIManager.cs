using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Slots scene UI: shows the coin, gem and key counts and refreshes them on the shop's events.
/// </summary>
public class UIManager : MonoBehaviour
{
    private static UIManager me;
    public static UIManager Instance { get { return me; } }

    public shopContor shop;
    public RewardMulti rewardMulti;
    public UILabel coinNum;
    public UILabel gemNum;
    public UILabel key1Num;

    protected DataManager _dataManager;

    void Awake()
    {
        me = this;
    }

    /// <summary>
    /// Subclasses that override Start must call this, or the counts and shop events are never
    /// hooked up.
    /// </summary>
    protected virtual void Start()
    {
        // _dataManager is set only here, so the update methods throw if called before Start.
        _dataManager = SaveDataManager.Instance._dataManager;
        shop.UpdateUICoin += updateCoinsNumShow;
        shop.UpdateUIGem += updateGemsNumShow;
        shop.UpdateUIProp_Key1 += updatePropsNumShow;
        shop.RewardMultiEvent += ShowRewardMulti;
        updateCoinsNumShow(false);
        updateGemsNumShow(false);
        updatePropsNumShow(false);
    }

    public void updateCoinsNumShow(bool bShakeNum)
    {
        coinNum.text = _dataManager.coins.ToString();
    }

    public void updateGemsNumShow(bool bShakeNum)
    {
        gemNum.text = _dataManager.gems.ToString();
    }

    public virtual void updatePropsNumShow(bool bShakeNum)
    {
        key1Num.text = _dataManager.key1Num.ToString();
    }

    /// <summary>
    /// Rewards are granted before the counts refresh. Keys are not refreshed here.
    /// </summary>
    private RewardMulti ShowRewardMulti(List<RewardInfo> list, bool toTable, bool showNow)
    {
        rewardMulti.ShowRewards(list, toTable, showNow);
        updateCoinsNumShow(true);
        updateGemsNumShow(true);
        return rewardMulti;
    }
}
