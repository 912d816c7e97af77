/*
 * Plain property bag for one road placement, read from a level map's road node.
 */
using UnityEngine;
using LitJson;


public class RandomLand
{
    public RandomLand() { }
    public int x { get; set; }
    public int y { get; set; }
    public string resource { get; set; }
    public int type { get; set; }
    public int orderindex { get; set; }
}
