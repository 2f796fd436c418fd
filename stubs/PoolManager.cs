// Stand-in for PoolManager (PathologicalGames): a SpawnPool registers under its poolName and
// spawns its prefabs by name, reusing despawned instances before it clones a prefab again.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace PathologicalGames
{
    public static class PoolManager
    {
        public static readonly Dictionary<string, SpawnPool> Pools = new Dictionary<string, SpawnPool>();
    }

    public class SpawnPool : MonoBehaviour
    {
        public string poolName;
        public Transform[] prefabs;
        readonly Dictionary<Transform, string> prefabOf = new Dictionary<Transform, string>();
        readonly List<Transform> despawned = new List<Transform>();

        void Awake()
        {
            PoolManager.Pools[poolName] = this;
        }

        public Transform Spawn(string prefabName)
        {
            Transform instance = despawned.FirstOrDefault(t => prefabOf[t] == prefabName);
            if (instance != null)
            {
                despawned.Remove(instance);
            }
            else
            {
                instance = Instantiate(prefabs.First(p => p.name == prefabName));
                instance.name = prefabName + (prefabOf.Values.Count(n => n == prefabName) + 1).ToString("000");
                instance.parent = transform;
                prefabOf[instance] = prefabName;
            }
            instance.gameObject.SetActive(true);
            return instance;
        }

        public void Despawn(Transform instance)
        {
            instance.gameObject.SetActive(false);
            despawned.Add(instance);
        }

        public void Despawn(Transform instance, float seconds)
        {
            StartCoroutine(DespawnAfter(instance, seconds));
        }

        IEnumerator DespawnAfter(Transform instance, float seconds)
        {
            yield return new WaitForSeconds(seconds);
            Despawn(instance);
        }
    }
}
