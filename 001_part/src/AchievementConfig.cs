using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Achievement config.
/// </summary>
public class AchievementConfig{
    /// <summary>
    /// The achievement.
    /// </summary>
    private static AchievementConfig achievement = null;

    /// <summary>
    /// The achievement dictionary.
    /// </summary>
    private Dictionary<int, int> achievementDict = new Dictionary<int, int>();

    /// <summary>
    /// Holds progress counts per achievement id; the counts only grow until they are reset.
    /// </summary>
    public AchievementConfig() {}

    /// <summary>
    /// Gets the instance.
    /// </summary>
    /// <returns>The instance.</returns>
    public static AchievementConfig GetInstance() {
        if (achievement == null) {
            achievement = new AchievementConfig();
        }
        return achievement;
    }

    /// <summary>
    /// Sets the dictionary.
    /// </summary>
    /// <param name="id">Identifier.</param>
    /// <param name="count">Count.</param>
    public void SetDict(int id, int count) {
        if (achievementDict.ContainsKey(id)) {
            achievementDict[id] += count;
        } else {
            achievementDict.Add(id, count);
        }
    }

    /// <summary>
    /// Gets the dictionary.
    /// </summary>
    /// <returns>The dictionary.</returns>
    public Dictionary<int, int> GetDict() {
        return achievementDict;
    }

    /// <summary>
    /// Clears the achievement dictionary entries counted per run.
    /// </summary>
    public void CleanJustOneAchievement() {
        var achIdList = new List<int>(achievementDict.Keys);
        int achId = 0;
        int statisticsType = 0;
        for (var i = 0; i < achIdList.Count; i++) {
            achId = achIdList[i];
            statisticsType = AchievementParseXML.GetAchievementEntityById(achId).achievementStatistics;
            // Statistics type 1 resets to zero for each run and type 2 keeps adding up; other
            // types are left alone.
            switch (statisticsType) {
                case 1:
                    achievementDict[achId] = 0;
                    break;
                case 2:
                    break;
            }
        }
    }
    /// <summary>
    /// Clears the achievement dictionary.
    /// </summary>
    public void CleanAchievementDict() {
        achievementDict.Clear();

    }

}
