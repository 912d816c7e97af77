/*
 * Picks a random reward sprite name by a two-stage weighted choice. GetRandomValue first chooses a
 * category, buff, corn, diamond or status, from randomWeight. WhichLuckyType then calls that
 * category's Set method, which chooses within the category from its own weights. The matching Get
 * method then writes spriteName. The shared instance keeps spriteName and the cumulative lists
 * between calls.
 */
using UnityEngine;
using System.Collections.Generic;

public class RandomEvent
{

	public enum RandomBuffType{
		CarLight		= 1,
		Shock			= 2,
		StopBoss		= 3,
		ProtectCorn		= 4
	}
	//	随机结果的图片名称
	private string spriteName;
	//	基础概率
	//道具类出现的概率
	private int[] randomWeight={500,300,100,500};
	//如果随机到道具类，则道具类的其中某一个出现的概率
	private int[] randomBuff={200,200,200,200};
	//如果随机到宠物金币类，则宠物金币类其中某一个出现的概率
	private int[] randomCorn={500,300,200};
	//如果随机到钻石的概率，100％随机到钻石
	private int[] randomDiamond={100};
	//如果随机到临时buff类的概率，则临时buff其中某一个随机到的概率
	private int[] randomStatus={300,300,200,500,200};
	//定义累加权重的List
	private List<int> sumRandomWeight = new List<int>();
	//定义累加权重Buff的List
	private List<int> buffWeight = new List<int>();
	//定义累加权重corn的list
	private List<int> cornWeight = new List<int>();
	//定义累加权重diamond的list
	private List<int> diamondWeight = new List<int>();
	//定义累加权重status的list
	private List<int> statusWeight = new List<int>();
	/// <summary>
	/// The private constructor leaves GetInstance as the only way to get an instance.
	/// </summary>
	private RandomEvent(){}
	private static RandomEvent randomEvent = null;
	//静态方法，返回的是类自己本身的对象。主要是用于调用非静态的公共的方法
	public static RandomEvent GetInstance(){
		if(randomEvent==null)
		{
			randomEvent = new RandomEvent();
		}
		return randomEvent;
	}
		//最后给出一张图片的名称
	public string GetRandomValue(){
		//start-----------------------------------------------------------------------------------------------
		//计算随机到前4种别的概率，并放进list："sumrandomWeight"
		int weight = 0;
		// Cumulative sums 500, 800, 900 and 1400 mark the category ranges, and weight ends as
		// their total, 1400.
		sumRandomWeight.Add(weight+=randomWeight[0]);
		sumRandomWeight.Add(weight+=randomWeight[1]);
		sumRandomWeight.Add(weight+=randomWeight[2]);
		sumRandomWeight.Add(weight+=randomWeight[3]);
		//随机数据，0~1.0，所以乘以权重的总和。
		int n=(int)(Random.value*weight);
		
		//event权重：Buff->Corn->diamond->status
		//确定落在权重的那个区域
		for(int i=0;i<sumRandomWeight.Count;i++)
		{
			// Example: Random.value 0.6 gives n = 840; the first cumulative value above 840 is 900
			// at index 2, so type 3, the diamond category, is chosen.
			if(sumRandomWeight[i]>n)
			{
				// Types are 1-based to match the case labels in WhichLuckyType.
				int whichType = i+1;
				WhichLuckyType(whichType);
				break;
			}
		}
		//返回数据结果
		return spriteName;
		//end-------------------------------------------------------------------------------------------------
	}
	//确定buff
	private void WhichLuckyType(int type){
		//计算随机到buff类里面某种具体道具的概率，使其缩小概率范围
		switch(type){
		case 1:
			SetBuffRandomValue ();
			break;
		case 2:
			SetCornRandomValue();
			break;
		case 3:
			SetDiamondRandomValue();
			break;
		case 4:
			SetStatusRandomValue();
			break;
		}
	}
	
	
	private void SetBuffRandomValue(){
		// Four equal weights of 200 give cumulative values 200, 400, 600 and 800, so each buff has
		// the same chance.
		int weight = 0;
		//计算随机到道具类里面的carLight，shock，stopBoss，protectCorn的概率
		//将随机到道具类里面的某种道具的概率加入到List里面
		buffWeight.Add(weight+=randomBuff[0]);
		buffWeight.Add(weight+=randomBuff[1]);
		buffWeight.Add(weight+=randomBuff[2]);
		buffWeight.Add(weight+=randomBuff[3]);
		
		//得到随机道具类的权重总和
		int n=(int)(Random.value*weight);//random.value是0～1
		
		//得到随机道具类的概率集合，然后存储进List<int>里面,然后判断区域
		int size=buffWeight.Count;
		int type=0;
		for(int i=0;i<size;i++)
		{
			//判断随机数据落在哪个权重的区域，从而确定要哪个类型的道具种类
			if(buffWeight[i]>n)
			{
				// The type follows GetBuffValue's cases and the RandomBuffType numbering, from 1
				// for carLight to 4 for protectCorn.
				type = i+1;
				//根据buff类型的枚举类型值，返回一个具体道具类型的ID
				GetBuffValue(type);
				break;
			}
		}
	}
	/// <summary>
	/// Maps the 1-based buff type to its sprite name; any other value leaves spriteName unchanged.
	/// </summary>
	private void GetBuffValue(int type){
		switch(type){
		case 1:
			spriteName = "carLight";
			break;
		case 2:
			spriteName = "shock";
			break;
		case 3:
			spriteName = "stopBoss";
			break;
		case 4:
			spriteName = "protectCorn";
			break;
		}
	}
	
	
	private void SetCornRandomValue(){
		// Weights 500, 300 and 200 total 1000; e.g. n = 650 first falls under 800, so type 2 gives
		// corn350.
		int weight = 0;
		cornWeight.Add(weight+=randomCorn[0]);
		cornWeight.Add(weight+=randomCorn[1]);
		cornWeight.Add(weight+=randomCorn[2]);
		
		//得到宠物类的权重总和
		int n=(int)(Random.value*weight);//random.value是0～1
		
		//得到宠物类的概率集合，然后存储进List<int>里面,然后判断区域
		int size=cornWeight.Count;
		int type=0;
		for(int i=0;i<size;i++)
		{
			//判断随机数据落在哪个权重的区域，从而确定要哪个类型的道具种类
			if(cornWeight[i]>n)
			{
				type = i+1;
				//根据corn类型的枚举类型值，返回一个具体corn数量的数值
				GetCornValue(type);
				break;
			}
		}
	}
	
	/// <summary>
	/// Maps the 1-based corn type to one of three sprite names.
	/// </summary>
	private void GetCornValue(int type){
		switch(type){
		case 1:
			spriteName = "corn200";
			break;
		case 2:
			spriteName = "corn350";
			break;
		case 3:
			spriteName = "corn650";
			break;
		}
	}
	
	
	private void SetDiamondRandomValue(){
		
		// The single weight of 100 covers every n below 100, so this category yields diamond.
		int weight = 0;
		diamondWeight.Add(weight+=randomDiamond[0]);
		
		
			//得到钻石类的权重总和
		int n=(int)(Random.value*weight);//random.value是0～1
		
		//得到钻石类的概率集合，然后存储进List<int>里面,然后判断区域
		int size=diamondWeight.Count;
		int type=0;
		for(int i=0;i<size;i++)
		{
			//判断随机数据落在哪个权重的区域，从而确定要哪个类型的道具种类
			if(diamondWeight[i]>n)
			{
				type = i+1;
				//根据diamond类型的枚举类型值，返回一个具体diamond数量的数值
				GetDiamondValue(type);
				break;
			}
		}
	}
	
	private void GetDiamondValue(int type){
		switch(type){
		case 1:
			spriteName = "diamond";
			break;
		}
	}
	
	
	private void SetStatusRandomValue(){
		
		// Cumulative values are 300, 600, 800, 1300 and 1500; e.g. n = 1000 is first exceeded by
		// 1300, so type 4 gives carFly500.
		int weight = 0;
		statusWeight.Add(weight+=randomStatus[0]);
		statusWeight.Add(weight+=randomStatus[1]);
		statusWeight.Add(weight+=randomStatus[2]);
		statusWeight.Add(weight+=randomStatus[3]);
		statusWeight.Add(weight+=randomStatus[4]);
		
		//得到status类的权重总和
		int n=(int)(Random.value*weight);//random.value是0～1
		
		//得到status类的概率集合，然后存储进List<int>里面,然后判断区域
		int size=statusWeight.Count;
		int type=0;
		for(int i=0;i<size;i++)
		{
			//判断随机数据落在哪个权重的区域，从而确定要哪个类型的道具种类
			if(statusWeight[i]>n)
			{
				type = i+1;
				//根据status类型的枚举类型值，返回一个具体status数量的数值
				GetStatusValue(type);
				break;
			}
		}
	}
	
	/// <summary>
	/// Maps the 1-based status type to one of five sprite names.
	/// </summary>
	private void GetStatusValue(int type){
		switch(type){
		case 1:
			spriteName = "doubleCorn";
			break;
		case 2:
			spriteName = "absorbAllCorn";
			break;
		case 3:
			spriteName = "carFly200";
			break;
		case 4:
			spriteName = "carFly500";
			break;
		case 5:
			spriteName = "carFly700";
			break;
		}
	}
	
}
