/*
 * Routes spawns and returns to one Pool per object name, creating the pool on the first spawn of
 * that name.
 */
using System.Collections.Generic;
using UnityEngine;

//判断
public class PoolManager : Singleton<PoolManager>
{
    Dictionary<string, Pool> _pools = new Dictionary<string, Pool>();

    /// <summary>
    /// 如果该池中没有生成过该物件，则创建池子；
    /// 如果生成过该物件，则查找该池中的苹果。（判断池子是否有苹果；如果有，则创建，如果没有则克隆新苹果）
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns> 返回一个新生物件
    public GameObject Spawn(string path, string name)
    {
        GameObject go = null;
        // Pools are keyed by name alone, so the same name under two paths shares one pool.
        if (_pools.ContainsKey(name)) //判断池子中是否有该物件
        {
            go = _pools[name].Spawn(path, name);
        }
        else    //没有的盘子
        {
            Pool pool = new Pool();
            go = pool.Spawn(path, name);
            _pools.Add(name, pool);
        }
        return go;
    }

    //找到物件的池子并将Unspawn分给这个池子
    public void UnSpawn(GameObject go)
    {
        // Throws KeyNotFoundException if the object's name was changed or the object never came
        // from Spawn.
        _pools[go.name].UnSpawn(go);
    }
    // 清空所有池子
    public void Clear()
    {
        foreach(Pool item in _pools.Values)
        {
            item.Clear();
        }
    }
}
