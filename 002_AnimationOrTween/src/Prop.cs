/*
 * Plain data record for one prop, with price and currency fields, extra fields for the slot
 * machine, and a list of skill ids.
 */
using System.Collections.Generic;
using UnityEngine;


public class Prop
{
    public enum PROP_TYPES { PROP_TYPE_CHARACTER = 1, PROP_TYPE_CAR = 2 } // propType
    public enum Handle_Type { HANDLE_SET = 1 } // HandleProp0Request.handleType: equip
    public int propId;
    public int propType;
    public string propName;
    public int price;
    public string currency;
    public string description;
    public string function;
    public float value;
    public string icon;
    public int subType;
    public int costType;

    //老虎机相关
    public string wheelIcon;
    public int count;
    public int nowStatus;

    /// <summary>
    /// skillIds is the only property here; every other member is a public field.
    /// </summary>
    public List<int> skillIds { get; set; }
}
