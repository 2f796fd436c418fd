/*
 * Plays effects through the "Effect" pool. Awake stores the instance in the static that Instance
 * returns. Each Play method spawns the prefab named after its EffectType, moves it to the position
 * and despawns it after the given seconds.
 */
using PathologicalGames;
using UnityEngine;

/// <summary>
/// Shows effects from the "Effect" pool, each for a number of seconds.
/// </summary>
public class EffectManager : MonoBehaviour
{
    public enum EffectType
    {
        EFF_gemstone,
        EFF_gemMix,
        EFF_addCoin,
    }

    private static EffectManager me;
    public static EffectManager Instance { get { return me; } }

    void Awake()
    {
        me = this;
    }

    public void PlayEffect(EffectType type, Vector3 pos, float seconds)
    {
        SpawnPool pool = PoolManager.Pools["Effect"];
        Transform effect = pool.Spawn(type.ToString());
        effect.position = pos;
        pool.Despawn(effect, seconds);
    }

    public void PlayGemMixEffect(float seconds)
    {
        // Plays at the manager's own position.
        PlayEffect(EffectType.EFF_gemMix, transform.position, seconds);
    }

    public void PlayAddCoin()
    {
        PlayEffect(EffectType.EFF_addCoin, transform.position, 1f);
    }
}
