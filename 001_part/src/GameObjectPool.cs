/*
 * Keeps a list of idle instances of one prefab, loaded by path and parented under one object.
 * creat fills the list up to the given count. Get hands out the first idle instance, building one
 * when the list is empty. Recover puts an instance back, or destroys it once the list already
 * holds that count.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GameObjectPool {
    private int num;
    public string name;
    public List<GameObject> list;
    public string path;//prefab的路径
    public GameObject parent;

    /*实例化一个对象池*/
    public static GameObjectPool creat(GameObject _parent, string _name, int _num, string _path) {
        GameObjectPool pool = new GameObjectPool();
        pool.name = _name;
        pool.num = _num;
        pool.path = _path;
        pool.parent = _parent;
        pool.list = new List<GameObject>();
        GameObject m_prefab = ResManager.Load(_path);
        while (pool.list.Count < _num) {
            pool.list.Add(NGUITools.AddChild(_parent, m_prefab));
        }
        return pool;
    }

    /*获取对象池的第一个对象*/
    public GameObject Get() {
        if (this.list.Count <= 0) {
            this.list.Add(NGUITools.AddChild(this.parent, ResManager.Load(this.path)));
        }
        GameObject gb = this.list[0];
        this.list.RemoveAt(0);
        return gb;
    }

    /*回收游戏对象*/
    public void Recover(GameObject gb) {
        // The cap is the creat count, so the list never grows past its starting size through
        // Recover.
        if (this.list.Count >= this.num)
            GameObject.Destroy(gb);
        else
            this.list.Add(gb);
    }


}
