using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// Picks one in-run prop at random. With five equal weights of 200, each prop has a one-in-five
/// chance.
/// </summary>
public class RandomEventInGame
{
	/// <summary>
	/// The sprite name tells you which InGamePropSprite came out of the random generator.
	/// </summary>
	private string spriteName;
	/// <summary>
	/// The new prop type.
	/// </summary>
	private enum NewPropType {stoneToGold, flyCar, magnet, super, protect};

	/// <summary>
	/// The random weight. 下标对应随机道具种类（如果要改动此变量，必须依次对应）
	/// </summary>
	private int[] randomWeight = {200, 200, 200, 200, 200} ;
	/// <summary>
	/// The sum random weight.
	/// </summary>
	private List<int> sumRandomWeight = new List<int>();

	private static RandomEventInGame randomEvent = null;

	RandomEventInGame(){
	}

	public static RandomEventInGame GetInstance() {
		if (randomEvent == null) {
			 randomEvent = new RandomEventInGame ();
		}
		return randomEvent;
	}
	/// <summary>
	/// The running totals are 200, 400, 600, 800 and 1000. The first total larger than the roll
	/// picks the index.
	/// </summary>
	public string GetRandomValue () {

		int sum = 0 ;
		int i;

		sumRandomWeight.Add(sum = sum + randomWeight[0]);
		sumRandomWeight.Add(sum = sum + randomWeight[1]);
		sumRandomWeight.Add(sum = sum + randomWeight[2]);
		sumRandomWeight.Add(sum = sum + randomWeight[3]);
		sumRandomWeight.Add(sum = sum + randomWeight[4]);

		int total = (int)(Random.value * sum);

		int count = this.sumRandomWeight.Count;

		for (i= 0 ; i < count ; i++){
			if(this.sumRandomWeight[i] > total){
				RandomBuff(i);
				break;
			}
		}
		// If no entry matched, the name from the previous call is returned.
		return spriteName;
	}

	/// <summary>
	/// Takes in an integer representing a new prop type and
	/// sets spriteName to the a corresponding string. 
	/// </summary>
	/// <param name="type">Type.
	/// 下标对应随机道具种类（如果要改动此变量，必须依次对应）
	/// </param>
	private void RandomBuff( int type ){
		// The index must follow the randomWeight order and the NewPropType order.
		switch(type)
		{
		case 0:
			spriteName = "stoneToGold";
			break;
		case 1:
			spriteName = "flyCar";
			break;
		case 2:
			spriteName = "magnet";
			break;
		case 3:
			spriteName = "super";
			break;
		case 4:
			spriteName = "protect";
			break;
		}
	}
}
