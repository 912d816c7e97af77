using UnityEngine;

public class RoadMngr : MonoBehaviour {

	public static bool isDebug = false;

	public GameObject road_Parent;
	public GameObject monster_Parent;
	public float length;

	/// <summary>
	/// Starting local positions of the lower and upper layers. Both are overwritten with the
	/// layer's end after each placed piece.
	/// </summary>
	private Vector3 road_1_startpos = new Vector3(5,-2.1f,10);
	private Vector3 road_2_startpos = new Vector3(5,0.95f,10);

    public delegate void HandleFinishRoad();
    public HandleFinishRoad finishInitCarHandler;	
	
	string[] roads;
	string[] secondRoads;

	string[] items;
	string[] secondItems;

	/// <summary>
	/// Advances after Start pieces and after Mid/End pieces. width_start is shared, so it is reset
	/// per layer before each chunk: 0.16 for the lower layer, 0.15 for the upper.
	/// </summary>
	private float width_start = 0.16f;
	private float width_part = 2.27f;

	Vector3 pos;
    Vector3 secondPos;

	Vector3 lastpos;
    Vector3 secondLastpos;

	int lastIndex = 0;


	private bool isLoadDone = false;
	private bool isLoadNextRoad = false;

	private string[] lines;

	private string FirstRoad;
	private string FirstMonster;

	private string SecondRoad;
	private string SecondMonster;

    private char[] subSplit = new char[] { ';' };
    private char[] subSplitAnotherLine = new char[] { '\r' };
	
	private void Awake(){
		Init ();
	}
	
	private void Init(){
		GetCommponent gc = GetComponent<GetCommponent>();
		road_Parent = gc.defaultGameObject [0];
		monster_Parent = gc.defaultGameObject [1];
	}
	
	void Start () {
		LoadRoadData ();
	}

	public void LoadRoadData(){
		string filePath = GameUtils.GetAssetPath() + "/Road/RoadTable.csv";
		StartCoroutine (DownloadText.GetInstance ().DownLoad (filePath, new DownloadText.HandleFinishDownload (GetStringRoad), false));
	}

	private void GetStringRoad(string www, string str, bool flag){
		
		// CRLF pairs are reduced to '\r' before lines are split on '\r'.
		lines = www.Replace("\r\n", "\r").Split(subSplitAnotherLine);
		
		// Needs at least five lines: indices 4 and 3 feed the lower layer and 2 and 1 the upper;
		// lines[0] is not read.
		FirstRoad = lines[4];
		FirstMonster = lines[3];
		
		SecondRoad = lines[2];
		SecondMonster = lines[1];
		
		CreatRoad(FirstRoad, FirstMonster);
		
		CreatSecondRoad(SecondRoad, SecondMonster);
		
		isLoadDone = true;
	}

	private void CreatRoad(string road, string item){
		roads = road.Split(subSplit);
		items = item.Split(subSplit);	
	}

	private void CreatSecondRoad(string road, string item){
		secondRoads = road.Split(subSplit);
		secondItems = item.Split(subSplit);
	}

	//判断加载
	void Update () {
		if (isLoadDone) {
			if(TempValue.GetInstance().curLandType == 0){
				// Example: if lastpos.x is 50, the next chunk loads once distance reaches 30.
				// Building the chunk pushes lastpos further ahead, so the else branch clears
				// isLoadNextRoad and arms the next load.
				if ((int)UserInfos.GetInstance().distance >= (int)(lastpos.x - 20) && !isLoadNextRoad)
				{
					int start = lastIndex;
					// Clamps the chunk to the array end. lastIndex still grows by 18, so past the
					// end start exceeds endIndex and the loops do nothing.
					int endIndex = lastIndex + 18 >= roads.Length ? roads.Length : lastIndex + 18;
					if(endIndex > roads.Length){
						endIndex = roads.Length;
					}

					lastIndex += 18;
					
					CreateLoadedRoad (start, endIndex, 1);
					
					// The upper layer is clamped separately because its row can be shorter.
					CreateSecondLoadedRoad(start, Mathf.Min(endIndex, secondRoads.Length), 2);
					
					isLoadNextRoad = true;
				}
				else if ((int)UserInfos.GetInstance().distance < (int)(lastpos.x - 20) && isLoadNextRoad)
				{
					isLoadNextRoad = false;
				}
			}
		}
	}


	/// <summary>
	/// Creates the loaded road.
	/// </summary>
	/// <param name="start">Start.</param>
	/// <param name="end">End.</param>
	/// <param name="types">Types.</param>
	private void CreateLoadedRoad(int start, int end, int types)
	{



		// Resuming from road_1_startpos continues at the previous chunk's end. The switch also
		// resets width_start, which the upper layer changed to 0.15.
		pos = road_1_startpos;
		lastpos = road_1_startpos;

		switch (types)
		{
			case 1:
				width_start = 0.16f;
				pos = road_1_startpos;
				lastpos = road_1_startpos;
				break;
			case 2:
				width_start = 0.15f;
				pos = road_2_startpos;
                lastpos = road_2_startpos;
				break;
		}

		CreatSingleRoad (start, end, types);
	}

	/// <summary>
	/// 开始创建
	/// </summary>
	/// <param name="start">Start.</param>
	/// <param name="end">End.</param>
	/// <param name="types">Types.</param>
	private void CreatSingleRoad(int start, int end, int types){
		
		for (int i = start; i < end; i++)
		{
			Transform temp = null;

			// A piece is parented only when the pool returns one and the name is non-empty;
			// otherwise temp stays null and nothing is positioned.
			GameObject go = ItemPool.GetInstance().GetItem(roads[i]);
			
			if (go != null && roads[i].Length > 0)
			{
				temp = NGUITools.AddToChild(road_Parent, go).transform;
			}
			else if(roads[i].Length > 0)
			{
				temp = null;
			}
			
			// Example from x = 5: Start_1 sits at 5, Mid_1 at 5.16, End_1 at 7.43, and the next
			// end is 9.70. Any other name, including an empty cell, only moves lastpos by 2.27 / 4
			// = 0.5675 and skips its monster cell.
			switch (roads[i])
			{
				case "Dusk_land_Start_1":
					pos = Vector3.right * width_start;
					break;
				case "Dusk_land_Mid_1":
					pos = Vector3.right * width_part;
					break;
				case "Dusk_land_End_1":
					pos = Vector3.right * width_part;
					break;
				case "Dusk_land_Start_2":
					pos = Vector3.right * width_start;
					break;
				case "Dusk_land_Mid_2":
					pos = Vector3.right * width_part;
					break;
				case "Dusk_land_End_2":
					pos = Vector3.right * width_part;
					break;
				default:
					pos = Vector3.right * width_part / 4;
					lastpos += pos;
					continue;
			}
			// The monster sits one unit above the current road position at its pool scale. The
			// monster row needs an entry for every index reached here.
			if (items[i].Length > 0)
			{
				GameObject itemGo = ItemPool.GetInstance().GetItem(items[i]);
				Transform trans = NGUITools.AddToChild(monster_Parent, itemGo).transform;
				trans.localPosition = lastpos + Vector3.up;
				trans.localScale = Vector3.one * ItemPool.GetInstance().GetScale(items[i]);
			}
			
			if (types == 1)
			{
				// Records the lower layer's position before this piece advances it.
				length = lastpos.x;
			}
			
			if (temp != null)
			{
				temp.localPosition = lastpos;
				lastpos = temp.localPosition + pos;
				// Only placed pieces update road_1_startpos, so gap advances after the last placed
				// piece are not carried into the next chunk.
				road_1_startpos = lastpos;
			}
		}
	}


	private void CreateSecondLoadedRoad(int start, int end, int types)
	{

		// Callers pass only 2 here, which sets the upper layer's own secondPos and secondLastpos
		// from road_2_startpos.
		switch (types)
		{
			case 1:
				width_start = 0.16f;
				pos = road_1_startpos;
				lastpos = road_1_startpos;
				break;
			case 2:
				width_start = 0.15f;
				secondPos = road_2_startpos;
				secondLastpos = road_2_startpos;
				break;
		}

		CreatSecondSingleRoad (start, end, types);
	}
	
	private void CreatSecondSingleRoad(int start, int end, int types){
		
		for (int i = start; i < end; i++)
		{
			Transform temp = null;
			
			GameObject go = ItemPool.GetInstance().GetItem(secondRoads[i]);
			
			if (go != null && secondRoads[i].Length > 0)
			{
				temp = NGUITools.AddToChild(road_Parent, go).transform;
			}
			else if(secondRoads[i].Length > 0)
			{
				temp = null;
			}
			
			// Only _2 names count as pieces; _1 names and empty cells become 0.5675 gaps.
			switch (secondRoads[i])
			{
				case "Dusk_land_Start_2":
					secondPos = Vector3.right * width_start;
					break;
				case "Dusk_land_Mid_2":
					secondPos = Vector3.right * width_part;
					break;
				case "Dusk_land_End_2":
					secondPos = Vector3.right * width_part;
					break;
				default:
					secondPos = Vector3.right * width_part / 4;
					secondLastpos += secondPos;
					continue;
			}
			if (secondItems[i].Length > 0)
			{
				GameObject itemGo = ItemPool.GetInstance().GetItem(secondItems[i]);
				Transform trans = NGUITools.AddToChild(monster_Parent, itemGo).transform;
                trans.localPosition = secondLastpos + Vector3.up;
				trans.localScale = Vector3.one * ItemPool.GetInstance().GetScale(secondItems[i]);
			}
			
			if (temp != null)
			{
                temp.localPosition = secondLastpos;
                secondLastpos = temp.localPosition + secondPos;
				// Saves the upper layer's end so the next chunk resumes there.
				road_2_startpos = secondLastpos;
			}
		}
	}
}
