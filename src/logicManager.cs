using UnityEngine;

/// <summary>
/// Game rules that hand out what the table and the fruit machine give.
/// </summary>
public class logicManager : MonoBehaviour
{
    private static logicManager me;
    public static logicManager Instance { get { return me; } }

    public int jackpotCoinNum = 50;

    void Awake()
    {
        me = this;
    }

    /// <summary>
    /// Spawns the reward of the result's symbol, or the fixed egg; -1 is no result.
    /// </summary>
    public void resolveFruitMachineResult(int result, int egg)
    {
        if (result < 0)
        {
            return;
        }
        FruitMachineBaseData.FruitMachineUnit unit = gameManager.Instance._bdm._fruitMachineBaseData.GetUnit(result);
        gameManager.Instance._itemManager.SpawnMultiple(egg >= 0 ? egg : unit.itemId, unit.count,
            SpawnPosType.POS_TableTop_orderly, 0.2f);
    }

    public void progressMainDestroyedCoin(ItemUnit item)
    {
        gameManager.Instance._dataManager.UpdateCoinNum(item.addCoinNum);
        UIManagerForMainScene.Instance.updateCoinsNumShow(true);
    }

    /// <summary>
    /// Drops the jackpot coins on the table and ends the pause.
    /// </summary>
    public void Jacketpot()
    {
        gameManager.Instance._itemManager.SpawnMultiple((int)EItemSpVaule.Coin1, jackpotCoinNum, SpawnPosType.POS_TableTop_together, 0.1f);
        gameManager.Instance.bPause = false;
    }

    public void CancelAvertiseDelay()
    {
        CancelInvoke("AdvertiseDelay");
    }
}
