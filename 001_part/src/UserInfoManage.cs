/*
 * A lazily created singleton that logs the player's login data as JSON and hands it to UserInfos
 * to set up the player's properties.
 */
using UnityEngine;

public class UserInfoManage
{
    public UserInfoManage()
    {

    }
    private static UserInfoManage instance = null;
    public static UserInfoManage GetInstance()
    {
        if(instance == null)
        {
            instance = new UserInfoManage();
        }
        return instance;
    }

    public void SetUserData(PlayerLoginRes result)
    {
        GLogger.LogWarning("=================玩家初始数据:" + LitJson.JsonMapper.ToJson(result));
        UserInfos.GetInstance().InitPlayerProperty(result);
    }

    public void ClearAll()
    {
        // Dropping the reference makes the next GetInstance call create a fresh object.
        instance = null;
    }

}
