/*
 * Plain property bag for a monster refresh row: ids and counts as integers, plus a list of float
 * RefreshPoint values, none of them set by the constructor.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;


public class MonsterEntity {
    public MonsterEntity(){
    }
    public int RefId {
        get;
        set;
    }
    public int Times {get; set;}
    public List<float> RefreshPoint {get; set;}
    public int times1 { get; set; }
    public int SunFlower { get; set; }
    public int Stone { get; set; }
    public int ShutUp { get; set; }
    public int CornHeap { get; set; }
    public int Empty { get; set; }
}
