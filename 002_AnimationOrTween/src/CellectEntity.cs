/*
 * Plain property bag for one cellect item: id, name, icon, score and count, all left at their
 * defaults by the constructor.
 */
using UnityEngine;
using LitJson;


public class CellectEntity {
    public CellectEntity(){
    }
    public int cellectId {
        get;
        set;
    }
    public string cellectName {
        get;
        set;
    }
    public string cellectIcon {
        get;
        set;
    }
    public int cellectScore {
        get;
        set;
    }
    public int cellectCount { get; set; }
}
