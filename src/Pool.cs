/*
 * Keeps deactivated copies of one prefab for reuse; Spawn loads and instantiates a new one only
 * when none is waiting.
 */
using System.Collections.Generic;
using UnityEngine;

//对苹果的生成池管理
public class Pool
{
    private List<GameObject> _avaliables = new List<GameObject>();  

    //从池子里面取出或者创建一个苹果
    public GameObject Spawn(string path, string name)
    {
        GameObject go = null;
        if (this._avaliables.Count <= 0)// 如果池子里面没有资源
        {
            go = MonoBehaviour.Instantiate(Resources.Load(path + name)) as GameObject;// 加载新资源
            // Renaming drops Unity's "(Clone)" suffix, so PoolManager can find this pool again
            // from the object's name.
            go.name = name;
        }
        else  //如果池子里面有资源
        {
            go = _avaliables[0];
            go.SetActive(true);
            _avaliables.Remove(go);// 取出来的资源，在池子中将其删除
        }
        return go;
    }

    //放入池子，并将其隐藏。
    public void UnSpawn(GameObject go)
    {
        // A reused object stays at this parked spot until the caller moves it; Clear forgets
        // parked objects without destroying them.
        go.transform.position = new Vector3(1000, 1000, 1000);
        go.SetActive(false);
        _avaliables.Add(go);
    }

    //在子管家中的清除
    public void Clear()
    {
        _avaliables.Clear();
    }
}
