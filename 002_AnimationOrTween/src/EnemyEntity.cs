/*
 * Plain data holders for an enemy's configuration and for the rewards it can drop; each reward has
 * a type, a cellectId and a count.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnemyEntity {
	
	public int enemyId { get; set;}
	
	public string enemyName { get; set;}
	
	public int enemyType { get; set;}
	
	public string enemyIcon { get; set;}
	
	public List<EnemyDropAwardEntity> enemyDropAwardEntity { get;  set;}
	
	public float enemySpeed { get; set;}
	
	public int enemyDirection { get; set;}
	
}

public class EnemyDropAwardEntity{
	
	public int type { get; set; }
	
	public int cellectId { get; set; }
	
	public int count { get; set; } 

}
