/*
 * Same shape as LandEntity, but with an extra weight and times pair numbered 0, giving weight0 to
 * weight6 and times0 to times6 beside Id, MINDIS and MAXDIS.
 */
using UnityEngine;
using LitJson;


public class NewLandEntity
{
    public NewLandEntity() { }

    public int Id { get; set; }

    public int MINDIS { get; set; }

    public int MAXDIS { get; set; }

    public int weight0 { get; set; }

    public int times0 { get; set; }
    public int weight1 { get; set; }

    public int times1 { get; set; }

    public int weight2 { get; set; }

    public int times2 { get; set; }

    public int weight3 { get; set; }

    public int times3 { get; set; }

    public int weight4 { get; set; }

    public int times4 { get; set; }

    public int weight5 { get; set; }

    public int times5 { get; set; }

    public int weight6 { get; set; }

    public int times6 { get; set; }


}
