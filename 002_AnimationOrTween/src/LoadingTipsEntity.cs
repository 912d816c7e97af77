/*
 * Plain holder for the text of one loading tip.
 */
using UnityEngine;

public class LoadingTipsEntity
{
    public LoadingTipsEntity()
    {
    }
    public string content { get; set; }
}
