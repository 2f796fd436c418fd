/*
 * Shows flying reward hints. A pooled hint is spawned, tweened to midPos, then shrunk and flown to
 * the HUD slot chosen by TargetTrans, and the reward is applied only on arrival. ConvertOffset
 * lets a hint start above the world item it came from. The class also shows a short combo reward
 * panel. Awake publishes the instance and Start fetches the pool, so hints work only after Start.
 */
using PathologicalGames;
using UnityEngine;
using DG.Tweening;

public class GetHintManager : MonoBehaviour
{
    private const string preNumSprite = "num_n06_n";

    public Transform BeginPos;
    public Transform midPos;
    public Transform coinCollPos;
    public Transform gemCollPos;
    public Transform sCoin1Pos;
    public Transform sCoin2Pos;
    public Transform keyPos;

    public GameObject comboReward;
    public GameObject comboRewardIcon_coin;
    public GameObject comboRewardIcon_gem;

    public Camera worldCamera;
    public Camera uiCamera;
    private SpawnPool spawnPool;

    private static GetHintManager inst;
    public static GetHintManager Instance { get { return inst; } }

    void Awake()
    {
        inst = this;
    }

    // Use this for initialization
    void Start()
    {
        spawnPool = PoolManager.Pools["GetHint"];
    }

    /// <summary>
    /// Shows the coin or gem icon for 1.5 s. The pending hide is cancelled first, so a repeat call
    /// restarts the 1.5 s instead of hiding the panel early.
    /// </summary>
    public void ShowComboReward(bool bForCoin)
    {
        comboReward.gameObject.SetActive(true);
        TweenAlpha t = null;
        if (bForCoin)
        {
            t = comboRewardIcon_coin.GetComponent<TweenAlpha>();
            comboRewardIcon_coin.SetActive(true);
            comboRewardIcon_gem.SetActive(false);
        }
        else
        {
            t = comboRewardIcon_gem.GetComponent<TweenAlpha>();
            comboRewardIcon_coin.SetActive(false);
            comboRewardIcon_gem.SetActive(true);
        }

        if (t != null)
        {
            t.value = 1f;
            t.ResetToBeginning();
            t.PlayForward();
        }

        CancelInvoke("HideComboReward");
        Invoke("HideComboReward", 1.5f);
    }

    private void HideComboReward()
    {
        comboReward.gameObject.SetActive(false);
    }

    /// <summary>
    /// Converts a world position to a UI-camera world position through screen space, clamped to the
    /// screen so an off-screen item still gives an on-screen point.
    /// </summary>
    public Vector3 ConvertOffset(Vector3 pos)
    {
        Vector3 screenPos = worldCamera.WorldToScreenPoint(pos);
        screenPos.x = Mathf.Min(screenPos.x, Screen.width);
        screenPos.x = Mathf.Max(screenPos.x, 0);
        screenPos.y = Mathf.Min(screenPos.y, Screen.height);
        screenPos.y = Mathf.Max(screenPos.y, 0);
        return uiCamera.ScreenToWorldPoint(screenPos);
    }

    public void ShowHint_300Coins()
    {
        int coinNum = 300;
        Transform hint = spawnPool.Spawn("getHint");
        // Coin1's item data is used only for its id, which picks the target slot.
        ItemBaseData.ItemBaseUnit item = gameManager.Instance._bdm._itemBaseData.GetItemBaseUnit((int)EItemSpVaule.Coin1);//Logic金币300
        string numSprite = NumSpriteName(coinNum);
        hint.GetComponent<GetHint>().SetData(
            "icon_coin_n07",
            numSprite, 2);
        hint.position = midPos.position;
        // Starts 10 local units below midPos and rises to it over 1 s.
        hint.SetLocalPositionY(-10);
        hint.localScale = Vector3.one;
        hint.DOKill();
        hint.DOMove(midPos.position, 1).SetEase(Ease.Linear).OnComplete(() =>
        {
            Transform target = TargetTrans((EItemSpVaule)(item.id));
            if (target)
            {
                Vector3 targetPos = target.position;
                hint.DOScale(new Vector3(0.5f, 0.5f, 0.5f), 1).SetEase(Ease.InOutCubic);
                hint.DOMove(targetPos, 1).SetEase(Ease.InOutCubic).OnComplete(() =>
                {
                    spawnPool.Despawn(hint, 0.15f);
                    // The 300 coins are granted only when the hint arrives; with no target, the
                    // hint is despawned and nothing is granted.
                    gameManager.Instance._dataManager.UpdateCoinNum(coinNum);
                    UIManagerForMainScene.Instance.updateCoinsNumShow(true);
                    EffectManager.Instance.PlayAddCoin();
                    // Marks the current hero's entry in gift4FstNoCoin.
                    gameManager.Instance._dataManager.gift4FstNoCoin[gameManager.Instance._hero] = 1;
                    ShakeTargetIcon(target);
                });
            }
            else
            {
                spawnPool.Despawn(hint);
            }
        });
    }

    public void ShowHint(ItemUnit item)
    {
        Transform hint = spawnPool.Spawn("getHint");
        string numSprite = NumSpriteName(item.addCoinNum);
        hint.GetComponent<GetHint>().SetData(
            item._data.icon[gameManager.Instance._hero],
            numSprite);
        hint.position = BeginPos.position;
        // The starting x follows the item's on-screen position.
        Vector3 offset = ConvertOffset(item.transform.position);
        hint.SetPositionX(offset.x);
        hint.localScale = Vector3.one;
        // This moves the shared midPos transform, so its x stays at this item's x for later hints,
        // including ShowHint_300Coins.
        midPos.SetPositionX(offset.x);
        hint.DOKill();
        hint.DOMove(midPos.position, 1).SetEase(Ease.Linear).OnComplete(() =>
        {
            Transform target = TargetTrans(item.coinSpVaule);
            if (target)
            {
                Vector3 targetPos = target.position;
                hint.DOScale(new Vector3(0.5f, 0.5f, 0.5f), 1).SetEase(Ease.InOutCubic);
                hint.DOMove(targetPos, 1).SetEase(Ease.InOutCubic).OnComplete(() =>
                {
                    spawnPool.Despawn(hint, 0.15f);
                    // The item is processed only after the flight; with no target it is never
                    // passed on.
                    logicManager.Instance.progressMainDestroyedCoin(item);
                    UIManagerForMainScene.Instance.BarShowingForGetHint = false;
                    ShakeTargetIcon(target);
                });
            }
            else
            {
                spawnPool.Despawn(hint);
            }
        });
    }

    private void ShakeTargetIcon(Transform target)
    {
        //飞到特殊物品立刻抖动图标
        if (target == sCoin1Pos || target == sCoin2Pos || target == keyPos)
        {
            target.parent.GetComponent<UIPlayAnimation>().Play(true, false);
        }
    }

    private string NumSpriteName(int num)
    {
        // Amounts with no case return an empty sprite name. 0 and 1 share one sprite, and the
        // suffixes do not follow the order of the amounts.
        string name = string.Empty;
        switch (num)
        {
            case 0:
            case 1:
                {
                    name = "num_n06_n1";
                }
                break;
            case 2:
                {
                    name = "num_n06_n2";
                }
                break;
            case 5:
                {
                    name = "num_n06_n3";
                }
                break;
            case 10:
                {
                    name = "num_n06_n4";
                }
                break;
            case 25:
                {
                    name = "num_n06_n6";
                }
                break;
            case 50:
                {
                    name = "num_n06_n7";
                }
                break;
            case 60:
                {
                    name = "num_n06_n5";
                }
                break;
            case 300:
                {
                    name = "num_n06_n8";
                }
                break;
            default:
                break;
        }
        return name;
    }

    private Transform TargetTrans(EItemSpVaule type)
    {
        // Coin4 goes to the gem counter and the other coins to the coin counter, while chests and
        // keys share keyPos. Any other type returns null, which the callers treat as having no
        // target.
        switch (type)
        {
            case EItemSpVaule.Coin1:
            case EItemSpVaule.Coin2:
            case EItemSpVaule.Coin3:
            case EItemSpVaule.Coin5:
            case EItemSpVaule.Coin6:
            case EItemSpVaule.Coin7:
                return coinCollPos;
            case EItemSpVaule.Coin4:
                return gemCollPos;
            case EItemSpVaule.SCoin1:
                return sCoin1Pos;
            case EItemSpVaule.SCoin2:
                return sCoin2Pos;
            case EItemSpVaule.Chest1:
            case EItemSpVaule.Chest2:
            case EItemSpVaule.Chest3:
            case EItemSpVaule.Chest4:
            case EItemSpVaule.Key1:
            case EItemSpVaule.Key2:
                return keyPos;
            default:
                return null;
        }
    }
}
