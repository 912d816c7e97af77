// The host's part, login area: the prompts the login and connection jobs open.
using System;

public static partial class Scenes
{
    /// <summary>Prefabs of the login and connection prompts whose script is not named after the prefab.</summary>
    static Type[] PrefabsOfLoginPrompts(string path)
    {
        switch (path)
        {
            case "Prefab/Common/MsgTips": return new[] { typeof(MsgTipsItem) };
            case "Prefab/ReConnect/ReConnectServerTip": return new[] { typeof(ReConnectServer) };
        }
        return null;
    }
}
