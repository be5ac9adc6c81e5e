// Stand-in for the object pool plug-in's ObjectPool (not the real plug-in): no pooling, spawning makes a copy and recycling destroys it.
using UnityEngine;

public static class ObjectPool
{
    public static GameObject Spawn(this GameObject prefab, Vector3 position)
    {
        return Object.Instantiate(prefab, position, Quaternion.identity);
    }

    // A copy under parent, at the world position given.
    public static GameObject Spawn(this GameObject prefab, Transform parent, Vector3 position)
    {
        return Object.Instantiate(prefab, position, Quaternion.identity, parent);
    }

    public static void Recycle(this GameObject obj)
    {
        Object.Destroy(obj);
    }
}
