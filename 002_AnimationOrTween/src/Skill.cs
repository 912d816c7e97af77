/*
 * Plain property bag for one skill level, with a float value, an integer cost and a byte status.
 */
using UnityEngine;


public class Skill
{
    public int skillId { get; set; }
    public int level { get; set; }
    public string icon { get; set; }
    public float value { get; set; }
    public int cost { get; set; }
    public string skillName { get; set; }
    public string description { get; set; }
    public byte status { get; set; }
}
