/// <summary>
/// Logic-free record of one owned prop, with equip state and grade stored as bytes.
/// </summary>
public class PlayerPropVO
{
    public PlayerPropVO()
    {

    }

    public int propId
    {
        get;
        set;
    }

    public int count
    {
        get;
        set;
    }

    public byte isEquiped
    {
        get;
        set;
    }

    public byte grade
    {
        get;
        set;
    }



}
