/*
 * Lazily created singleton that keeps background-music and effect switches in PlayerPrefs under
 * per-user keys. Each key is the current user id plus a fixed suffix, and a value of 1 means on. A
 * marker entry whose key and value are both the user id records that the user has stored settings.
 * SetAudio reads that marker and, when it matches, pushes the saved switches into AudioMngr. The
 * two setters rewrite the marker and store the new value.
 */
using UnityEngine;
using LitJson;

public class Setting
{
    private static Setting SettingAudio = null;
    private string PlayId;
    const string KeyMusic = "bgMusicON";
    const string KeyEffect = "bgEffectON";

    int bgMusicValue = 1;
    int bgEffectValue = 1;

    public  static Setting GetInstance()
    {
        if (SettingAudio == null)
        {
            SettingAudio = new Setting();
        }
        return SettingAudio;
    }

    /// <summary>
    /// Writes the marker entry, which is keyed by the id and holds the id itself.
    /// </summary>
    private void SetPlayId()
    {
        PlayerPrefs.SetString(PlayId, PlayId);//包括存储别人的信息
    }

    /// <summary>
    /// Stores the music switch for the current user, for example user "42" gets key "42bgMusicON".
    /// </summary>
    public void SetbgMusicON(int  Value)
    { 
        bgMusicValue = Value;
        string musicKey;

        PlayId = UserInfos.GetInstance().userId;

        SetPlayId();
        
        musicKey = PlayId + KeyMusic;
        PlayerPrefs.SetInt(musicKey, bgMusicValue);
    }
     
    public void SetbgEffectON(int Value)
    {
        bgEffectValue = Value;
        string effectKey;
        
        PlayId = UserInfos.GetInstance().userId;

        SetPlayId();
        
        effectKey = PlayId + KeyEffect;
        PlayerPrefs.SetInt(effectKey, bgEffectValue);
    }

    /// <summary>
    /// "NotFind" is the fallback returned when there is no marker for this user. On that first
    /// visit only the marker is written, and AudioMngr keeps its current switches.
    /// </summary>
    public void SetAudio()
    {
        string userId = UserInfos.GetInstance().userId;

        string Key = PlayerPrefs.GetString(userId, "NotFind");

        if (Key == "NotFind")
        {
            PlayId = userId;
            SetPlayId();
        }
        else if (Key == UserInfos.GetInstance().userId)//如果文件存在，和保存的文件，如果一样，则拿出该本地自己保存的数据；如果不一样，则把数据清空，并将数据存入
        {
            string musicKey;
            string effectKey;

            //拿出数据
            //文件存在
            musicKey = UserInfos.GetInstance().userId + KeyMusic;
            // A missing key reads as 1, so both kinds of audio default to on. Any stored value
            // other than 1 turns them off.
            int bgMusic = PlayerPrefs.GetInt(musicKey, 1);
            if (bgMusic == 1)
            {
                AudioMngr.GetInstance().bgMusicON = true;
            }
            else
            {
                AudioMngr.GetInstance().bgMusicON = false;
            }

            effectKey = UserInfos.GetInstance().userId + KeyEffect;
            int bgEffect = PlayerPrefs.GetInt(effectKey, 1);
            if (bgEffect == 1)
            {
                AudioMngr.GetInstance().bgEffectON = true;
            }
            else
            {
                AudioMngr.GetInstance().bgEffectON = false;
            }
        }
    }
}
