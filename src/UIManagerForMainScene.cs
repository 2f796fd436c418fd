using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Main scene UI: shows the coin, gem and prop counts and refreshes them on the shop's events.
/// </summary>
public class UIManagerForMainScene : MonoBehaviour
{
    private static UIManagerForMainScene me;
    public static UIManagerForMainScene Instance { get { return me; } }

    public shopContor shop;
    public RewardMulti rewardMulti;
    public UILabel coinNum;
    public UILabel gemNum;
    public UILabel skill1Num;
    public UILabel skill2Num;
    public UILabel key1Num;
    public bool BarShowingForGetHint;

    private DataManager _dataManager;

    void Awake()
    {
        me = this;
    }

    void Start()
    {
        _dataManager = SaveDataManager.Instance._dataManager;
        shop.UpdateUICoin += updateCoinsNumShow;
        shop.UpdateUIGem += updateGemsNumShow;
        shop.UpdateUIProp_Skill1 += updatePropsNumShow;
        shop.UpdateUIProp_Skill2 += updatePropsNumShow;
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

    public void updatePropsNumShow(bool bShakeNum)
    {
        skill1Num.text = _dataManager.skill1Num.ToString();
        skill2Num.text = _dataManager.skill2Num.ToString();
        key1Num.text = _dataManager.key1Num.ToString();
    }

    private RewardMulti ShowRewardMulti(List<RewardInfo> list, bool toTable, bool showNow)
    {
        rewardMulti.ShowRewards(list, toTable, showNow);
        updateCoinsNumShow(true);
        updateGemsNumShow(true);
        return rewardMulti;
    }
}
