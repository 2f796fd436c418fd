/*
 * Collects the colored gems. Each pickup flies a pooled copy along a two-leg tween into its slot
 * in the gem row, and only then counts it. Awake maps gem array slots to types, which the add,
 * load and flight methods read through gemMap. Once every gem has a count, the set is spent:
 * counts reset, a mix effect plays, and a delayed jackpot call restores the UI camera and touch
 * input. GiftGems flies one gem of each type with staggered delays while touch is off.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using PathologicalGames;
using DG.Tweening;
using System.Collections;
/// <summary>
/// SetGemType gives slot i the value i + 1, so the color order here must match the order of the
/// gems array.
/// </summary>
public enum GemType
{
    None = 0,
    Red = 1,
    Orange = 2,
    Yellow = 3,
    Green = 4,

    Cyan = 5,
    Blue = 6,
    Purple = 7,
    Gray = 8
}
public class GemManager : MonoBehaviour
{
    public Gem[] gems;
    public Transform pathBeginPos;
    public Transform pathMidPos;
    /// <summary>
    /// True while gifted gems are in flight; GiftGems sets it and any flight that lands clears it.
    /// </summary>
    public static bool isGiftGemGiving = false;

    private Dictionary<GemType, Gem> gemMap;
    private SpawnPool spawnPool;


    void Awake()
    {
        gemMap = new Dictionary<GemType, Gem>();
        SetGemType();
    }

    private void SetGemType()
    {
        GemType type = GemType.Gray;
        for (int i = 0; i < gems.Length; i++)
        {
            // Slot 0 becomes Red (1). Dictionary.Add throws on a repeated key, so this must run
            // only once per component, which Awake ensures.
            type = (GemType)(1 + i);
            gems[i].type = type;
            gemMap.Add(type, gems[i]);
        }
    }

    public void ClearGemCount()
    {
        foreach (Gem gem in gems)
        {
            // Subtracting each gem's own count brings it to zero, and so to gray.
            gem.UpdateCount(-1 * gem.count);
        }
        gameManager.Instance.clearGem();
    }

    void CheckGemComlete()
    {
        // A single gem with no count blocks the award.
        bool canAward = true;
        foreach (Gem gem in gems)
        {
            if (gem.count <= 0)
            {
                canAward = false;
                break;
            }
        }
        if (canAward)
        {
            GemMixEffect();
        }
    }

    private void GemMixEffect()
    {
        // The jackpot runs 1.5 s before the 7.05 s effect ends, at 5.55 s; the UI camera stays
        // hidden until then.
        float delay = 7.05f;
        //所有宝石效果归基
        ClearGemCount();
        EffectManager.Instance.PlayGemMixEffect(delay);
        Invoke("JacketPotAwardDelay", delay - 1.5f);
        GetHintManager.Instance.uiCamera.gameObject.SetActive(false);
    }

    private void RiseWallDelay()
    {
        mapManager.Instance.SkillWall_fromSystem();
    }

    private void JacketPotAwardDelay()
    {
        logicManager.Instance.Jacketpot();
        GetHintManager.Instance.uiCamera.gameObject.SetActive(true);
        // Turns touch back on after GiftGems turned it off.
        EasyTouch.SetEnabled(true);
    }

    public void FirstInitGems()
    {
        foreach (Gem gem in gems)
        {
            gem.ToColor(GemType.Gray);
        }
    }

    public void AddGem(EItemSpVaule value)
    {
        // Gem1 maps to Red (1) and each later value to the next type; values outside the map are
        // ignored.
        GemType type = (GemType)((int)value - (int)EItemSpVaule.Gem1 + 1);
        if (gemMap.ContainsKey(type))
        {
            gemMap[type].UpdateCount(1);
            gameManager.Instance.addGem((int)type);
            CheckGemComlete();
        }
    }

    //默认需要的宝石
    public void GetGem(GemType type)
    {
        // Starts the flight from this type's fixed x slot.
        MoveToTarget(type, StartOffsetX(type));
    }

    //第type个宝石
    public void GetGem(ItemUnit unit)
    {
        // Unlike AddGem, there is no map check here, and MoveToTarget indexes gemMap directly,
        // which throws for a type outside it.
        GemType type = (GemType)((int)unit.coinSpVaule - (int)EItemSpVaule.Gem1 + 1);
        float offsetX = ExMethods.GetPositionX(unit.transform);
        MoveToTarget(type, offsetX);
    }


    /// <summary>
    /// Spawns a copy at the path start, flies it to pathMidPos in 1 s, then into the target gem
    /// over 2 s while shrinking; the count only changes on arrival. Both flags default to on for
    /// pickups, and GiftGems passes both as off.
    /// </summary>
    private void MoveToTarget(GemType type, float offsetX, bool useSameMidOffsetX = true,bool AddDailyGem = true)
    {
        Transform getTran = gemMap[type].transform;
        if (spawnPool == null)
        {
            spawnPool = PoolManager.Pools["MoveGem"];
        }
        Transform newGem = spawnPool.Spawn("moveGem");
        newGem.position = pathBeginPos.position;
        // Keeps the starting x within ±18 world units.
        if (offsetX > 18)
        {
            offsetX = 18;
        }
        else if (offsetX < -18)
        {
            offsetX = -18;
        }
        ExMethods.SetPositionX(newGem, offsetX);
        newGem.rotation = Quaternion.Euler(new Vector3(-90, 0, 0));
        Gem newGemScript = newGem.GetComponent<Gem>();
        newGemScript.type = type;
        // Gives the pooled copy a positive count so it shows its type's color instead of gray.
        newGemScript.UpdateCount(1);

        Invoke("PlaySoundDelay", 1.32f);//卡了大约1秒飞到机器人身上，所以关闭动画4.5秒音效慢1秒

        Vector3 midPos = pathMidPos.position;
        // Gift flights keep their own x at the midpoint, while pickups all converge on
        // pathMidPos's x.
        if (!useSameMidOffsetX)
        {
            midPos.x = offsetX;
        }

        // Stops any tween left on a reused pooled object.
        newGem.transform.DOKill();
        newGem.DOMove(midPos, 1).SetEase(Ease.Linear).OnComplete(() =>
        {
            // The effect at the target gem starts 1 s into the 2 s second leg.
            StartCoroutine(PlayMoveGemEffect(getTran.position, 1f));
            newGem.DOScale(new Vector3(0.5f, 0.5f, 0.5f), 2).SetEase(Ease.InCubic);
            newGem.DOMove(getTran.position, 2).SetEase(Ease.InCubic).OnComplete(() =>
            {
                spawnPool.Despawn(newGem);
                // Counting happens here, after the flight, so the completion check sees the new
                // count.
                gemMap[type].UpdateCount(1);
                gameManager.Instance.addGem((int)type);

                if (AddDailyGem)
                {
                    gameManager.Instance._dataManager.updateDailyGemNum(1);
                }

                CheckGemComlete();
                if (AddDailyGem)
                {
                    TeachManager.Instance.ShowTeachViewDelay(TeachType_View.GetGem, 0.5f);
                }

                isGiftGemGiving = false;
            });
        });
    }

    void PlaySoundDelay()
    {
        SoundManager.Instance.PlaySoundOverlap(SoundType.sys_gemget, false);
    }

    IEnumerator PlayMoveGemEffect(Vector3 GemPos, float delay)
    {
        yield return new WaitForSeconds(delay);
        Vector3 effPos = GemPos;
        // Places the effect 4 units up and 2 units along z from the gem.
        effPos.y += 4;
        effPos.z += 2;
        EffectManager.Instance.PlayEffect(EffectManager.EffectType.EFF_gemstone, effPos, 2f);
    }

    public void AddGem(ItemUnit unit)
    {
        GemType type = (GemType)((int)unit.coinSpVaule - (int)EItemSpVaule.Gem1 + 1);
        if (gemMap.ContainsKey(type))
        {
            gemMap[type].UpdateCount(1);
            gameManager.Instance.addGem((int)type);
            CheckGemComlete();
        }
    }

    /// <summary>
    /// Changes only the shown count; gameManager is not told and no completion check runs.
    /// </summary>
    public void LoadGem(GemType type, int count)
    {
        if (gemMap.ContainsKey(type))
        {
            gemMap[type].UpdateCount(count);
        }
    }

    private float StartOffsetX(GemType type)
    {
        // Spreads the types evenly across 46 units, centred on the middle type, with the first
        // type on the positive side. With 7 gems the spacing is 46 / 8 = 5.75, so Red gets (0 - 3)
        // * 5.75 * -1 = 17.25 and Purple gets -17.25.
        float offset = 46f / (1 + this.gemMap.Count);
        return ((int)type - 1 - this.gemMap.Count / 2) * offset * -1f;
    }

    public void GiftGems()
    {
        SoundManager.Instance.PlaySoundOverlap(SoundType.game_7gemsmix, false);
        foreach (KeyValuePair<GemType, Gem> kv in this.gemMap)
        {
            // Red leaves after 0.2 s, and each next type leaves 0.2 s later.
            StartCoroutine(MoveToTargetDelay(kv.Key, StartOffsetX(kv.Key), false, false, (int)kv.Key * 0.2f));
        }

        // Touch and the UI camera stay off until JacketPotAwardDelay, which runs only after a
        // completion check starts the mix.
        EasyTouch.SetEnabled(false);
        if(logicManager.Instance != null)
        {
            logicManager.Instance.CancelAvertiseDelay();
        }
        isGiftGemGiving = true;

        gameManager.Instance.Pause();
        GetHintManager.Instance.uiCamera.gameObject.SetActive(false);
    }

    IEnumerator MoveToTargetDelay(GemType type, float offsetX, bool useSameMidOffsetX, bool AddDailyGem, float delay)
    {
        yield return new WaitForSeconds(delay);
        MoveToTarget(type, offsetX, useSameMidOffsetX, AddDailyGem);
    }
}
