/*
 * Plain property bag for one lucky egg row: an Item number plus seven numbered Child and Content
 * pairs, all integers that the constructor leaves at 0.
 */
using UnityEngine;
using LitJson;


public class LuckyEggEntity {
    public LuckyEggEntity(){
    }
    public int Item {
        get;
        set;
    }
    public int Child1 { get; set; }
    public int Content1 { get; set; }
    public int Child2 { get; set; }
    public int Content2 { get; set; }
    public int Child3 { get; set; }
    public int Content3 { get; set; }
    public int Child4 { get; set; }
    public int Content4 { get; set; }
    public int Child5 { get; set; }
    public int Content5 { get; set; }
    public int Child6 { get; set; }
    public int Content6 { get; set; }
    public int Child7 { get; set; }
    public int Content7 { get; set; }
}
