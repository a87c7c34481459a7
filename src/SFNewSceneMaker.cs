/*
 * Builds an endless scrolling track out of prefab segments and swaps its theme and difficulty as
 * this object moves right. Start shuffles the themes and bosses together, loads every segment
 * prefab into flat arrays, copies the eight segments for the current theme and difficulty into
 * LandStuff, and spawns the first one. Update measures the distance from the saved camera start.
 * That distance raises the difficulty, opens a space-time door to the next theme, and at the end
 * summons a boss. At most two spawned segments exist at once, the current and the previous.
 * Beating a boss resets the distance and moves to the next theme.
 */
using System;
using UnityEngine;

public class SFNewSceneMaker : MonoBehaviour
{
	private string[] m_ThemeList = new string[]{"Countryside", "Candy",
												"Sky", "Egypt",
												"North", "City"};
    
    private string[] m_DifficultyList = new string[] {"start", "normal", "difficult", "boss"};
    /// <summary>
    /// Shuffled in lockstep with m_ThemeList by RoadSerialize, so index i here is the boss of theme
    /// i. LoadBoss depends on this, so it must run after the shuffle.
    /// </summary>
    private string[] m_BossList = new string[] {"NW", "Robot", "LvBu", "Mummy", "ICE", "DongZhuo"};

	public GameObject FlySprizeBox;

	private GameObject[] BossList;
	
	private int m_ThemeIndex;
	private int m_DifficultyIndex;

	/// <summary>
	/// Segments per theme per difficulty. The land arrays are theme-major, so segment j of theme t
	/// sits at t * 8 + j.
	/// </summary>
	private int partNum = 8;
	private Vector3 offset = new Vector3(2.55f, 0, 0);
	
	//加载的地图容器
	private GameObject[] StartLand;
	private GameObject[] NormalLand;
	private GameObject[] DifficultLand;
	private GameObject[] BossLand;

    

	private GameObject[] LandStuff;

	GameObject m_LandCurrent;
	GameObject m_LandOld;

	GameObject BG_New;
	GameObject BG;

	SFRoad m_RoadScriptCurrent;

	Vector3 conectPos;
	Vector3 m_startPos = new Vector3(-8 , -2.8f , 0);

	Vector3 m_cameraStartPos;


    Vector3 SpaceTimePos = new Vector3();

    bool prepareToChangeTheme = false;

    bool hadNoramlSceneChangeTheme = false;

	public bool bossTestMode;
	public string theme;
    

	#region 变量声明



	
    int preThemeIndex;
    int[] perThemeIndex;

	int index = 0;
    bool isNew = false;
	private GameObject m_Boss;

	/// <summary>
	/// Starts at -60 so the first FlySprizeBoxCreator check already passes and a box spawns at
	/// once.
	/// </summary>
	float time = -60f;
	bool WillCallTheBoss = false;

    int replaceIndex;

	static SFNewSceneMaker m_Maker;
	
    int koBossNum = 0;
	#endregion
	#region 方法

	void Start()
	{
		conectPos = m_startPos;

        LandStuff = new GameObject[partNum];

        

        // Order matters here. The shuffle and load fill the arrays that UpLoadLandStuff reads,
        // CreateLand needs LandStuff, and LoadBoss needs the shuffled boss names.
        LoadTheLands();

        UpLoadLandStuff();
        CreateLand();
        LoadBoss();

		m_Maker = GetComponent<SFNewSceneMaker>();

		if(!bossTestMode)
		{

	        Instantiate(Resources.Load("Prefabs/Tool/DZGameStart") , SFGameManager.Manager().GetStartPos() + Vector3.right*3 , Quaternion.identity);
	        // Base for dist in Update. In boss test mode it stays the zero vector.
	        m_cameraStartPos = Camera.main.transform.position;

		}else
		{
            // Uses every boss segment of every theme (48 entries), so CreateLand cycles through
            // all of them. If no theme name matches below, m_ThemeIndex keeps 0.
            LandStuff = (GameObject[])BossLand.Clone();
			Vector3 themePos = transform.position;
			themePos.z = 0;

			for(int i = 0 ; i<m_ThemeList.Length ; i++)
			{
				if(m_ThemeList[i] == theme)
				{
					m_ThemeIndex = i;
				}
			}


			CallTheBoss(themePos);
		}
		// The background of the theme now set (boss test mode sets it just above).
		CreateBG();
	}
	public static SFNewSceneMaker Maker()
	{
		return m_Maker;
	}
	void Update()
	{
        dist = transform.position.x - m_cameraStartPos.x;
        
		// A new segment is spawned once this object is more than 36 units past the current
		// segment's origin.
		if( (transform.position.x - m_LandCurrent.transform.position.x) > 36 )
		{
			CreateLand();
		}
        

		if(!bossTestMode)
		{
            // The 60 to 80 window together with the index check switches to normal segments only
            // once.
            if ((dist > 60 && dist < 80) && m_DifficultyIndex < 1)
            {
                m_DifficultyIndex = 1;
                UpLoadLandStuff();

            }
            if (dist > 700 && m_DifficultyIndex < 2)
            {
                m_DifficultyIndex = 2;
                SFGameManager.Manager().DifficultSpeed();
                ChangeTheme();
            }
            // The flag only takes effect in CreateLand, so the boss appears when the next segment
            // spawns.
            if (dist > 1000 && m_DifficultyIndex < 3)
            {
                m_DifficultyIndex = 3;
                WillCallTheBoss = true;

                UpLoadLandStuff();

            }
            
            
			if(prepareToChangeTheme)
			{
                // Once the door is less than 6 units ahead, the player is moved to 5.12 units past
                // it and the background switches to the new theme.
                if (SpaceTimePos.x - transform.position.x < 6)
                {
                    prepareToChangeTheme = false;
                    Destroy(SpaceTimeDoor);
                    SFGameManager.Manager().SpaceTime(SFGameManager.Manager().GetPlayerObj().transform.position, SpaceTimePos + Vector3.right * 5.12f);
                    CreateBG();
                }

			}	

		}


        FlySprizeBoxCreator();


        if (Time.time - gcTime >= 5f)
        {
            System.GC.Collect();
            gcTime = Time.time;
        }
	}
    
	
	/// <summary>
	/// LandStuff switches now, but the segment already on screen keeps the old theme. Segments of
	/// the new theme start at conectPos, which is why the door is placed at that seam, 3 units
	/// before it.
	/// </summary>
	void ChangeTheme()
	{
		m_ThemeIndex ++;

		if(m_ThemeIndex >= m_ThemeList.Length){
			m_ThemeIndex = 0;
		}

		UpLoadLandStuff();
		SpaceTimePos = conectPos;
		prepareToChangeTheme = true;

		Vector3 door_pos = new Vector3(SpaceTimePos.x - 3, 0.8f,0);

		SpaceTimeDoor = SFEffectCreator.GetSingleTone().GetSpaceTimeDoor(door_pos);
	}

    void ChangeDifficulty()
    {
        m_DifficultyIndex++;
        if (m_DifficultyIndex > m_DifficultyList.Length)
        {
            m_DifficultyIndex = 0;
        }
        UpLoadLandStuff();
    }

	/// <summary>
	/// Copies the eight prefabs of the current theme at the current difficulty. For example, theme
	/// 2 at difficulty 1 takes NormalLand[16..23]. An index outside 0 to 3 leaves LandStuff
	/// unchanged.
	/// </summary>
	void UpLoadLandStuff()
	{
		switch (m_DifficultyIndex)
		{
		case 0:
			for(int i = 0 ; i<partNum ; i++ ){
				LandStuff[i] = StartLand[m_ThemeIndex * partNum + i];
				

			}

			break;
		case 1:
			for(int i = 0 ; i<partNum ; i++ ){
				LandStuff[i] = NormalLand[m_ThemeIndex * partNum + i];

			}
			break;
		case 2:
			for(int i = 0 ; i<partNum ; i++ ){
				LandStuff[i] = DifficultLand[m_ThemeIndex * partNum + i];
			}
			break;
		case 3:
			for(int i = 0 ; i<partNum ; i++ ){
				LandStuff[i] = BossLand[m_ThemeIndex * partNum + i];
			}
			break;
		}
	}

	void CreateBG()
	{
        
		Destroy(BG);
		
		string path = "BG/BG" + m_ThemeList[m_ThemeIndex];
		
		BG_New = Resources.Load(path) as GameObject;
		
		// Placed 10 units in front of the camera on z, at the camera's x and y.
		BG = Instantiate(BG_New ,Camera.main.transform.position + Vector3.forward * 10, Quaternion.identity) as GameObject;

	}

	void CreateLand()
	{

        // The index is advanced before use, so the very first spawn uses LandStuff[1]. It wraps to
        // 0 after the last entry.
        index++;

		// Destroys the segment from two spawns ago, so only the previous and the new one remain.
		Destroy(m_LandOld);

		m_LandOld = m_LandCurrent;

		if(index >= LandStuff.Length)
		{
			index = 0;
		}

		m_LandCurrent = Instantiate(LandStuff[index] , conectPos + offset , Quaternion.identity) as GameObject;
		
        m_RoadScriptCurrent = m_LandCurrent.GetComponent<SFRoad>();
		// Chains the segments: the next one is placed at this connect point plus offset.
		conectPos = m_RoadScriptCurrent.GetConnectPoint();

		if(WillCallTheBoss && m_DifficultyIndex == 3)
		{
			CallTheBoss(m_LandCurrent.transform.position);
		}


	}

	 void CallTheBoss(Vector3 pos){
		
		
		// The Unity null test is also true once the boss is destroyed, so only one boss exists at
		// a time.
		if(!m_Boss)
		{
			GameObject bossPrefab = BossList[m_ThemeIndex];

			Vector3 bossPos = pos;

			// The boss appears 12 units right of the given position and 2 units above the camera.
			bossPos.x += 12;
			bossPos.y = Camera.main.transform.position.y + 2 ;

			m_Boss = (Instantiate(bossPrefab , bossPos , Quaternion.identity)) as GameObject;

			WillCallTheBoss = false;
		}

	}


	#region 不同场景加载
	private void LoadTheLands()
	{

        // Shuffling before loading makes all four land arrays follow the shuffled theme order.
        m_ThemeList = RoadSerialize(m_ThemeList);
		LoadStartLand();
		LoadNormalLand();
		LoadDifficultLand();
		LoadBossLand();




	}

	void LoadStartLand()
	{
		int index = 0;
		int length = m_ThemeList.Length * partNum;

		
		StartLand = new GameObject[length];
		


		for(int i = 0 ; i< m_ThemeList.Length  ; i++){
			for( int j = 0  ; j<partNum ; j++){
				// With theme "Candy" and j = 3, this gives "Scene/Candy/start/start3".
				string road_path = PathMaker(m_ThemeList[i] , m_DifficultyList[0]);
				road_path += j;
				
				StartLand[index] = Resources.Load(road_path) as GameObject;

				index ++;
			}
		}

	}
	void LoadNormalLand()
	{
		int index = 0;
		int length = m_ThemeList.Length * partNum;
		
		
		NormalLand = new GameObject[length];
		
		
		
		for(int i = 0 ; i< m_ThemeList.Length  ; i++){
			for( int j = 0  ; j<partNum ; j++){
				string road_path = PathMaker(m_ThemeList[i] , m_DifficultyList[1]);
				road_path += j;
				
				NormalLand[index] = Resources.Load(road_path) as GameObject;
				
				index ++;
			}
		}
	}
	void LoadDifficultLand()
	{
		int index = 0;
		int length = m_ThemeList.Length * partNum;
		
		
		DifficultLand = new GameObject[length];
		
		
		
		for(int i = 0 ; i< m_ThemeList.Length  ; i++){
			for( int j = 0  ; j<partNum ; j++){
				string road_path = PathMaker(m_ThemeList[i] , m_DifficultyList[2]);
				road_path += j;
				
				DifficultLand[index] = Resources.Load(road_path) as GameObject;
				
				index ++;
			}
		}
	}
	void LoadBossLand()
	{
		int index = 0;
		int length = m_ThemeList.Length * partNum;
		
		
		BossLand = new GameObject[length];
		
		
		
		for(int i = 0 ; i< m_ThemeList.Length  ; i++){
			for( int j = 0  ; j<partNum ; j++){
				string road_path = PathMaker(m_ThemeList[i] , m_DifficultyList[3]);
				road_path += j;
				
				BossLand[index] = Resources.Load(road_path) as GameObject;
				
				index ++;
			}
		}
	}
	#region 顺序存贮 和查找方法
	string PathMaker(string themeName , string difficulty )
	{
		//Scene/Candy/normal/normal1
		string road_path = "Scene/"  +  themeName + "/" + difficulty + "/" + difficulty;
		return road_path;
	}
	
	string[] RoadSerialize(string[] array)
	{
        for (int i = 0; i < array.Length; i++)
        {
			string themeName = array[i];

            string bossName = m_BossList[i];


            // Random.Range with ints excludes the maximum, so i <= replaceIndex < Length. This is
            // a Fisher–Yates shuffle, and the same swap is applied to m_BossList.
            replaceIndex = UnityEngine.Random.Range(i, array.Length);

			array[i] = array[replaceIndex];
			array[replaceIndex] = themeName;

            m_BossList[i] = m_BossList[replaceIndex];
            m_BossList[replaceIndex] = bossName;
		}
		return array;
	}
	
	GameObject[] LandStuffSerialize(GameObject[] array)
	{
		for(int i = 0 ; i<array.Length - 1 ; i++){
			GameObject swap = array[i];

            replaceIndex = UnityEngine.Random.Range(i, array.Length - 1);
           
			array[i] = array[replaceIndex];
            array[replaceIndex] = swap;
		}
		return array;
	}
	


    /// <summary>
    /// Difficulty 2 and a fresh distance base mean the 60 and 700 checks in Update are skipped.
    /// After 1000 more units, boss segments and a new boss follow.
    /// </summary>
    public void HadKOTheBoss()
	{
        koBossNum++;

        m_DifficultyIndex = 2;

        m_cameraStartPos = transform.position;

        hadNoramlSceneChangeTheme = false;

		ChangeTheme();
	}
	#endregion

	#endregion
    #endregion
	
    #region 飞机空气箱子
	void FlySprizeBoxCreator()
	{
        // One flying prize box every 60 seconds of game time.
        if (Time.time - time >= 60)
		{
            time = Time.time;


            SpawFlyingSprizeBox();
        }
	}
    
    void SpawFlyingSprizeBox()
    {
        Vector3 player_Pos = transform.position;
        player_Pos.z = 0;

        // Spawned 14 units ahead of and 1 unit above this object.
        Instantiate(FlySprizeBox, player_Pos + new Vector3(14f, 1f, 0), Quaternion.identity);
    }

	#endregion

    private void LoadBoss()
    {
        BossList = new GameObject[m_BossList.Length];

        for(int i= 0; i<BossList.Length ; i++)
        {
            // The order follows the shuffled m_BossList, so BossList[m_ThemeIndex] matches the
            // current theme.
            BossList[i] = Resources.Load("prefabs/Boss/"+ m_BossList[i]) as GameObject;
        }
    }
    #region 更改地图顺序
    private float dist;
    private float gcTime;
    private GameObject SpaceTimeDoor;
    #endregion
}
