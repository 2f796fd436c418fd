/*
 * Grants each coin reward (type 1) or gem reward (type 6) to the saved data and builds a
 * space-separated label line. The popup is shown only when showNow is set, and the method returns
 * itself so calls can be chained.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The reward popup: grants the rewards it is handed and lists them; a click hides it.
/// </summary>
public class RewardMulti : MonoBehaviour
{
    public UILabel rewardLabel;

    public RewardMulti ShowRewards(List<RewardInfo> list, bool toTable, bool showNow)
    {
        DataManager dataManager = SaveDataManager.Instance._dataManager;
        string text = string.Empty;
        foreach (RewardInfo reward in list)
        {
            // Rewards of any other type are neither granted nor listed.
            if (reward.type == 1)
            {
                dataManager.UpdateCoinNum(reward.count);
                text += "金币 x" + reward.count + " ";
            }
            else if (reward.type == 6)
            {
                dataManager.UpdateGemsNum(reward.count);
                text += "钻石 x" + reward.count + " ";
            }
        }
        // Trim drops the trailing space, and an empty list leaves an empty label.
        rewardLabel.text = text.Trim();
        if (showNow)
        {
            gameObject.SetActive(true);
        }
        return this;
    }

    public void OnClick()
    {
        gameObject.SetActive(false);
    }
}
