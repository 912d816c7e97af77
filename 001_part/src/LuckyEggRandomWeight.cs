/*
 * Draws a random lucky egg in two weighted stages: first a category (score, corn, opening car fly,
 * death sprint), then a tier within it. Each stage turns its weight array into a running-sum list,
 * scales Random.value by the total, and takes the first running sum above the draw. The chosen
 * tier's Get*Value method builds a new LuckyEgg with a type from 1 to 17 and a name, stores it in
 * luckyEgg, and GetRandomValue returns it. One shared instance is reached through GetInstance.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// 幸运彩蛋随机权重算法
/// </summary>
public class LuckyEggRandomWeight
{
	private static LuckyEggRandomWeight luckyEggRandom = null;

	private LuckyEgg luckyEgg;

	//随机数权重
	private int[] randomWeight = {300, 300, 1000, 800};
	//随机分数权重
	private int[] randomScore = {1000, 100} ;
	//随机玉米权重
	private int[] randomCorn = {1000, 500, 50};
	//随机开场飞车权重
	private int[] randomCarFly = {800, 600, 400, 200, 100, 50, 20};
	//随机开场死亡权重
	private int[] randomDeadCarFly = {800, 600, 400, 200, 100};

	/// 权重数组
	private List<int> sumRandomWeight = new List<int>();

	//随机分数权重数组
	private List<int> scoreWeight = new List<int>();
	//随机玉米权重数组
	private List<int> cornWeight = new List<int>();
	//随机开场飞车权重数组
	private List<int> carFlyWeight = new List<int>();
	//开场死亡权重数组
	private List<int> deadFlyWeight = new List<int>();

	
	LuckyEggRandomWeight(){
	}

	public static LuckyEggRandomWeight GetInstance() {
		if (luckyEggRandom == null) {
			luckyEggRandom = new LuckyEggRandomWeight ();
		}
		return luckyEggRandom;
	}

	public LuckyEgg GetRandomValue() {
		int sum = 0;
		int type = 0;
		//权重数组
		sumRandomWeight.Add(sum = sum + randomWeight[0]);
		sumRandomWeight.Add(sum = sum + randomWeight[1]);
		sumRandomWeight.Add(sum = sum + randomWeight[2]);
		sumRandomWeight.Add(sum = sum + randomWeight[3]);
		//取随机数
		int total = (int)(UnityEngine.Random.value * sum);

		int count = this.sumRandomWeight.Count;
		for (int i = 0; i < count; i++) {
			if (this.sumRandomWeight [i] > total) {
				// The index is shifted by one because WhichLuckyType numbers its cases from 1.
				type = i + 1;
				WhichLuckyType(type);
				break;
			}
		}

		return luckyEgg;
	}

	/// <summary>
	/// 确认幸运类型
	/// </summary>
	/// <param name="type">Type.</param>
	private void WhichLuckyType(int type) {
		switch(type) {
			case 1: 
				SetScoreRandomValue();
			break;
			case 2: 
				SetCornRandomValue();
			break;
			case 3: 
				SetCarFlyRandomValue();
			break;
			case 4: 
				SetDeadFlyRandomValue();
			break;
		}
	}

	private void SetScoreRandomValue() {
		int sum = 0;
		scoreWeight.Add(sum = sum + randomScore[0]);
		scoreWeight.Add(sum = sum + randomScore[1]);
		// The running sums are 1000 and 1100: a draw under 1000 gives egg type 1, and a draw from
		// 1000 up to 1100 gives type 2, so type 2 comes up about 1 time in 11.
		int total = (int)(UnityEngine.Random.value * sum);

		int count = this.scoreWeight.Count;
		int type = 0;
		for (int i = 0; i < count; i++) {
			if(this.scoreWeight[i] > total) {
				type = i + 1;
				GetScoreValue(type);
				break;
			}
		}
	}

	/// <summary>
	/// A fresh egg is allocated each time, so a LuckyEgg returned earlier is not changed by later
	/// draws.
	/// </summary>
	private void GetScoreValue(int type) {
		luckyEgg = new LuckyEgg();
		switch(type)
		{
			case 1:
				luckyEgg.type = 1;
				luckyEgg.name = "DoubleScore";
			break;
			case 2:
				luckyEgg.type = 2;
				luckyEgg.name = "DoubleScore";
			break;
		}
	}

	private void SetCornRandomValue() {
		int sum = 0;
		cornWeight.Add(sum = sum + randomCorn[0]);
		cornWeight.Add(sum = sum + randomCorn[1]);
		cornWeight.Add(sum = sum + randomCorn[2]);
		// The running sums 1000, 1500 and 1550 map to egg types 3, 4 and 5.
		int total = (int)(UnityEngine.Random.value * sum);

		int count = cornWeight.Count;
		int type = 0;
		for (int i = 0; i < count; i++) {
			if(cornWeight[i] > total) {
				type = i + 1;
				GetCornValue(type);
				break;
			}
		}
	}

	private void GetCornValue(int type) {
		luckyEgg = new LuckyEgg();
		switch(type)
		{
			case 1:
				luckyEgg.type = 3;
				luckyEgg.name = "DoubleCorn";
			break;
			case 2:
				luckyEgg.type = 4;
				luckyEgg.name = "DoubleCorn";
			break;
			case 3:
				luckyEgg.type = 5;
				luckyEgg.name = "DoubleCorn";
			break;
		}
	}

	private void SetCarFlyRandomValue() {
		int sum = 0;
		carFlyWeight.Add(sum = sum + randomCarFly[0]);
		carFlyWeight.Add(sum = sum + randomCarFly[1]);
		carFlyWeight.Add(sum = sum + randomCarFly[2]);
		carFlyWeight.Add(sum = sum + randomCarFly[3]);
		carFlyWeight.Add(sum = sum + randomCarFly[4]);
		carFlyWeight.Add(sum = sum + randomCarFly[5]);
		carFlyWeight.Add(sum = sum + randomCarFly[6]);
		// The running sums are 800, 1400, 1800, 2000, 2100, 2150 and 2170; for example, a draw of
		// 2120 first falls below 2150, which is tier 6 and egg type 11.
		int total = (int)(UnityEngine.Random.value * sum);
		
		int count = carFlyWeight.Count;
		int type = 0;
		for (int i = 0; i < count; i++) {
			if(carFlyWeight[i] > total) {
				type = i + 1;
				GetCarFlyValue(type);
				break;
			}
		}
	}

	private void GetCarFlyValue(int type) {
		luckyEgg = new LuckyEgg();
		switch(type)
		{
			case 1:
				luckyEgg.type = 6;
				luckyEgg.name = "CarFlyFlag";
			break;
			case 2:
				luckyEgg.type = 7;
				luckyEgg.name = "CarFlyFlag";
			break;
			case 3:
				luckyEgg.type = 8;
				luckyEgg.name = "CarFlyFlag";
			break;
			case 4:
				luckyEgg.type = 9;
				luckyEgg.name = "CarFlyFlag";
			break;
			case 5:
				luckyEgg.type = 10;
				luckyEgg.name = "CarFlyFlag";
			break;
			case 6:
				luckyEgg.type = 11;
				luckyEgg.name = "CarFlyFlag";
			break;
			case 7:
				luckyEgg.type = 12;
				luckyEgg.name = "CarFlyFlag";
			break;	
		}
	}

	private void SetDeadFlyRandomValue() {
		int sum = 0;
		deadFlyWeight.Add(sum = sum + randomDeadCarFly[0]);
		deadFlyWeight.Add(sum = sum + randomDeadCarFly[1]);
		deadFlyWeight.Add(sum = sum + randomDeadCarFly[2]);
		deadFlyWeight.Add(sum = sum + randomDeadCarFly[3]);
		deadFlyWeight.Add(sum = sum + randomDeadCarFly[4]);
		// The running sums 800, 1400, 1800, 2000 and 2100 map tiers 1 to 5 to egg types 13 to 17.
		int total = (int)(UnityEngine.Random.value * sum);
		
		int count = deadFlyWeight.Count;
		int type = 0;
		for (int i = 0; i < count; i++) {
			if(deadFlyWeight[i] > total) {
				type = i + 1;
				GetDeadFlyValue(type);
				break;
			}
		}
	}

	/// <summary>
	/// The egg type is the tier plus 12, and the name "DeadFly" selects the ShowDeadFly sprite in
	/// LuckyEggAnim.
	/// </summary>
	private void GetDeadFlyValue(int type) {
		luckyEgg = new LuckyEgg();
		switch(type)
		{
			case 1:
				luckyEgg.type = 13;
				luckyEgg.name = "DeadFly";
			break;
			case 2:
				luckyEgg.type = 14;
				luckyEgg.name = "DeadFly";
			break;
			case 3:
				luckyEgg.type = 15;
				luckyEgg.name = "DeadFly";
			break;
			case 4:
				luckyEgg.type = 16;
				luckyEgg.name = "DeadFly";
			break;
			case 5:
				luckyEgg.type = 17;
				luckyEgg.name = "DeadFly";
			break;
		}
	}

}
