/*
 * Plain record pairing a goods id with corn and diamond amounts.
 */
using System;
using UnityEngine;


public class BuyCorn 
{
    public int GoodsId;
    public int Corn;
    public int Diamond;
    public String Icon;
    public String Description;
}
