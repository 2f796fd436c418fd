using System.Collections;
using PathologicalGames;
using UnityEngine;

/// <summary>
/// Spawns table items from the "Item" pool.
/// </summary>
public class ItemManager : MonoBehaviour
{
    public Transform tableTopPos;
    public Transform tableCenterPos;
    public Transform tableOutPos;

    /// <summary>
    /// Spawns count items of the item id, one every interval seconds.
    /// </summary>
    public void SpawnMultiple(int id, int count, SpawnPosType pos, float interval)
    {
        StartCoroutine(SpawnDelay(id, count, pos, interval));
    }

    IEnumerator SpawnDelay(int id, int count, SpawnPosType pos, float interval)
    {
        ItemBaseData.ItemBaseUnit data = gameManager.Instance._bdm._itemBaseData.GetItemBaseUnit(id);
        for (int i = 0; i < count; i++)
        {
            ItemUnit unit = PoolManager.Pools["Item"].Spawn("item").GetComponent<ItemUnit>();
            unit._data = data;
            unit.coinSpVaule = (EItemSpVaule)id;
            unit.addCoinNum = data.coin;
            unit.transform.position = SpawnPos(pos, i);
            yield return new WaitForSeconds(interval);
        }
    }

    private Vector3 SpawnPos(SpawnPosType pos, int index)
    {
        Transform at = pos == SpawnPosType.POS_TableOut ? tableOutPos
            : pos <= SpawnPosType.POS_TableTop_together ? tableTopPos : tableCenterPos;
        Vector3 position = at.position;
        // Orderly items line up in rows of five; the others drop on one spot.
        if (pos == SpawnPosType.POS_TableTop_orderly || pos == SpawnPosType.POS_TableCenter_orderly)
        {
            position.x += (index % 5 - 2) * 2f;
        }
        return position;
    }
}
