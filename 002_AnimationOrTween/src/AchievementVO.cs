/*
 * Plain data holder for an achievement's id, current value and status.
 */
using UnityEngine;

public class AchievementVO {
	public AchievementVO(){
	}
	
	public int achievementId { get; set; }

	public int curVal { get; set; }

	public int status { get; set; }
}
