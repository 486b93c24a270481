/*
 * Hands out instances of a prefab from a pool and takes them back.
 */
using UnityEngine;

namespace Brarorix.Concept.Common.Pool
{
    public interface IPoolManager
    {
        T GetFromPool<T>(T prefab) where T : Component;

        void ReturnToPool(Component item);
    }
}
