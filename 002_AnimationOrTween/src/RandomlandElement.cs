/*
 * Plain property bag for one sprite placement, read from a level map's sprite node.
 */
using UnityEngine;
using LitJson;


public class RandomlandElement
{
    public RandomlandElement() { }
    public int x { get; set; }
    public int y { get; set; }
    public string resource { get; set; }
    public int type { get; set; }
    public int orderindex { get; set; }
}
