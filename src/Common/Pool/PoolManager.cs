using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Brarorix.Concept.Common.Pool
{
    /// <summary>
    /// Hands out a returned copy of the prefab when there is one, else a new copy; items are active
    /// while taken and inactive while pooled.
    /// </summary>
    public class PoolManager : MonoBehaviour, IPoolManager
    {
        private readonly Dictionary<Component, Component> prefabOfItem = new Dictionary<Component, Component>();
        private readonly List<Component> pooledItems = new List<Component>();

        public T GetFromPool<T>(T prefab) where T : Component
        {
            T item = (T)pooledItems.FirstOrDefault(i => prefabOfItem[i] == prefab);
            if (item != null)
            {
                pooledItems.Remove(item);
            }
            else
            {
                item = Instantiate(prefab);
                prefabOfItem.Add(item, prefab);
            }
            item.gameObject.SetActive(true);
            return item;
        }

        public void ReturnToPool(Component item)
        {
            item.gameObject.SetActive(false);
            pooledItems.Add(item);
        }
    }
}
