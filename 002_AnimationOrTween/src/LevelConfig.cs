/*
 * Plain property bag pairing a Level number with its LevelCount.
 */
using UnityEngine;
using LitJson;


public class LevelConfig {
    public LevelConfig(){
    }
    public int Level {
        get;
        set;
    }
    public int LevelCount {
        get;
        set;
    }
}
