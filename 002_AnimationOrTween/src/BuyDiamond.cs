/*
 * Plain record pairing a goods id with diamond and RMB amounts.
 */
using System;
using UnityEngine;


public class BuyDiamond 
{
    public int GoodsId;
    public int Diamond;
    public int RMB;
    public String Icon;
    public String Description;
}
