/*
 * Builds an endless side-scrolling level by placing land prefabs ahead of this object, switching
 * piece sets by distance travelled, summoning a boss and cycling themes. Start allocates four sets
 * of partNum slots, and Init loads the current theme's sets synchronously and places the first
 * piece. Update adds a piece whenever this object gets far enough past the current one, and
 * NormalStyle raises m_DifficultyIndex at distance thresholds. After a boss knockout, HadKOTheBoss
 * loads the next theme's sets through coroutines. Once all of them arrive, a door is placed at the
 * connect point, and reaching it resets the run to the new theme's start set and background.
 */
using UnityEngine;
using System.Collections;

public class SFTestSceneMaker : MonoBehaviour {

	public GameObject FlySprizeBox;
	GameObject[] BossList;

	/// <summary>
	/// Shares its indices with m_BossList: theme i goes with boss i, and m_ThemeIndex selects both,
	/// plus the background and the scene paths.
	/// </summary>
	string[] m_ThemeList = new string[] {
		"Countryside",
		"Candy",
		"North",
		"Egypt",
		"Sky",
        "City"
	};
	/// <summary>
	/// Folder and file names of the four piece sets; the order matches m_DifficultyIndex 0 to 3 and
	/// the arrays StartLand, NormalLand, DifficultLand and BossLand.
	/// </summary>
	string[] m_DifficultyList= new string[]{
		"start",
		"normal",
		"difficult",
		"boss"
	};
	string[] m_BossList = new string[]{
		"NW",
		"Robot",
		"ICE",
		"Mummy",
		"LvBu",
		"DongZhuo",
	};

    enum SceneMode
    {
        Normal,
        Releax,
    }
	/// <summary>
	/// Pieces per set; piece i is loaded from the PathMaker path plus i, e.g.
	/// "Scene/Candy/normal/normal" + 3 gives Scene/Candy/normal/normal3.
	/// </summary>
	int partNum = 8;
	int m_ThemeIndex = 0;

	int m_DifficultyIndex = 0;
	/// <summary>
	/// Gap added to each connect point before the next piece is placed there.
	/// </summary>
	Vector3 offset =new Vector3(2.54f,0,0);
	Vector3 m_startPos= new Vector3(-8,-2.8f,0);

	GameObject[] StartLand;
	GameObject[] NormalLand;
	GameObject[] DifficultLand;
	GameObject[] BossLand;
	GameObject[] LandStuff;

	
	/// <summary>
	/// Only two pieces exist at once: CreateLand destroys m_LandOld, then demotes the current piece
	/// to old.
	/// </summary>
	GameObject m_LandCurrent;
	GameObject m_LandOld;
    GameObject BG_New;
    GameObject BG;

	SFRoad m_RoadScriptCurrent;

	/// <summary>
	/// Where the newest piece ends; the next piece spawns at this point plus offset.
	/// </summary>
	Vector3 conectPos;

    Vector3 m_cameraStartPos;

    GameObject DZGameStart;

	// 测试 && 调试
	public bool bossTestMode = false;
    public string theme;
    public bool themeTest=false;

    SceneMode m_SceneMode;

    /// <summary>
    /// Distance from the run start at which the boss set begins; HadKOTheBoss raises it to 1000 for
    /// later themes.
    /// </summary>
    float BossDistance = 700;


	// Use this for initialization
	void Start () {
		// Must run before Init, because CreateLand reads conectPos and the loaders write into
		// these arrays.
		conectPos = m_startPos;
		LandStuff = new GameObject[partNum];
		StartLand = new GameObject[partNum];
		NormalLand = new GameObject[partNum];
		DifficultLand = new GameObject[partNum];
		BossLand = new GameObject[partNum];
		Init();
	}


	void Init(){
        // Loaded in both modes: HadKOTheBoss sends it in after every win.
        DZGameStart = Resources.Load("Prefabs/Tool/DZGameStart") as GameObject;
        if (!bossTestMode)
        {
            Instantiate(DZGameStart,SFGameManager.Manager().GetStartPos()+Vector3.right*3,Quaternion.identity);
            m_cameraStartPos = Camera.main.transform.position;
        }
       else
        {
            LandStuff = BossLand;
            // Index 3 makes UpLoadLandStuff pick the boss set, and it keeps NormalStyle's
            // thresholds from firing.
            m_DifficultyIndex = 3;
            Vector3 bossPos = transform.position;
			bossPos.z = 0;
            // With no match, m_ThemeIndex stays 0, the first theme.
            for (int i = 0; i < m_ThemeList.Length; i++)
            {
                if (m_ThemeList[i] == theme)
                {
                    m_ThemeIndex = i;
                }
            }
            if (!themeTest)
            {
                // Loaded synchronously so CallTheBoss has a prefab now, before the LoadBoss
                // coroutine below finishes.
                BossCashe = Resources.Load("prefabs/Boss/" +m_BossList[m_ThemeIndex] ) as GameObject;
				CallTheBoss(bossPos);
            }
        }
        // Order matters: the sets must be filled before UpLoadLandStuff copies one, and that copy
        // must exist before CreateLand indexes it.
        LoadTheLands();
        UpLoadLandStuff();
        CreateLand();
        StartCoroutine(LoadBoss());
        // m_Maker is static, so Maker returns the most recently initialised instance, and null
        // before any Init.
        m_Maker = this.GetComponent<SFTestSceneMaker>();
        CreateBG();
	}
    static SFTestSceneMaker m_Maker;
    public static SFTestSceneMaker Maker()
    {
        return m_Maker;
    }
    float dist;
	// Update is called once per frame
	void Update () {
		// Measured from the camera position at the run or theme start; in boss test mode Init
		// never sets it, so it stays at the origin.
		dist = transform.position.x - m_cameraStartPos.x;
        // Keeps pieces ahead of the view: with the current piece at x=100, the next one is placed
        // once this object passes x=136.
        if (transform.position.x - m_LandCurrent.transform.position.x > 36)
        {
			CreateLand();

        }

		switch (m_SceneMode)
        {
		    case SceneMode.Normal:
                NormalStyle();
 
                break;
            case SceneMode.Releax :
                Releax();
                break;
        }
		if (prepareToChangeTheme)
        {
            // Fires once the door point is less than 6 units ahead, and also if it has already
            // been passed.
            if (SpaceTimePos.x - transform.position.x < 6 )
            {
                // Switches to the new theme's start set; pieces already placed keep the old
                // theme's prefabs.
                m_DifficultyIndex = 0;
                UpLoadLandStuff();
                m_SceneMode = SceneMode.Normal;
                prepareToChangeTheme = false;
                // Resets dist so the thresholds at 60, 500 and BossDistance apply again for the
                // new theme.
                m_cameraStartPos = transform.position;
                Destroy(SpaceTimeDoor);
                SFGameManager.Manager().SpaceTime(SFGameManager.Manager().GetPlayerObj().transform.position,SpaceTimePos+Vector3.right*5.12f);
                CreateBG();
                // Lets the next round of SourcesLoader accept assets again.
                finishLoad = false;

                SFDistBar.GetSingletone().Show();

                if (hadKoTheFinalBoss)
                {
                    SFGameManager.Manager().KoTheFinalBoss();
                }

            }
		}
	}

    /// <summary>
    /// Each step requires the index to be below its target, so it fires once per theme. If dist
    /// jumps past 80 without a frame between 60 and 80, the normal set is skipped until dist passes
    /// 500.
    /// </summary>
    void NormalStyle() { 
        if (!bossTestMode)
        {
			if(dist >60 && dist <80 && m_DifficultyIndex<1)
            {
				m_DifficultyIndex = 1;
				UpLoadLandStuff();
			}
			
			if(dist >500 && m_DifficultyIndex<2)
            {
                m_DifficultyIndex = 2;
                SFGameManager.Manager().DifficultSpeed();
				UpLoadLandStuff();
			}
			
            if (dist > BossDistance && m_DifficultyIndex<3)
            {
				m_DifficultyIndex = 3;
                // The next CreateLand spawns the boss over the piece it places.
                WillCallTheBoss = true;
				UpLoadLandStuff();
			}

            // Passes progress as a fraction, e.g. dist 350 with BossDistance 700 gives 0.5.
            SFDistBar.GetSingletone().UpdateBar(dist/BossDistance);

            FlySprizeBoxCreator();
		}
    }

    /// <summary>
    /// While in this mode, Update does no difficulty changes, bar updates or prize boxes.
    /// </summary>
    void Releax()
    {

    }

	/// <summary>
	/// Reshuffles a copy of the chosen set, so each pick gives a new order and the loaders can
	/// fill the sets of the next theme while these pieces are still in use.
	/// </summary>
	void UpLoadLandStuff(){
		switch(m_DifficultyIndex){
			case 0: LandStuff = StartLand;break;
			case 1: LandStuff = NormalLand;break;
			case 2: LandStuff = DifficultLand;break;
			case 3: LandStuff = BossLand;break;
		}
		LandStuff = (GameObject[])LandStuff.Clone();
		LandStuffSerialize(LandStuff);
		// Releases assets no longer referenced, such as the old theme's prefabs once the set
		// arrays hold new ones.
		Resources.UnloadUnusedAssets();
    }
	int index = 0;
	bool isNew;
	/// <summary>
	/// index is incremented before use, so the first piece placed is LandStuff[1]. It is not reset
	/// when the set changes, so a new set continues from the same position.
	/// </summary>
	void CreateLand(){
		index++;
		Destroy(m_LandOld);
		m_LandOld = m_LandCurrent;
		
		if(index>=LandStuff.Length){
			index = 0;
		}
		
		m_LandCurrent = Instantiate(LandStuff[index],conectPos+offset, Quaternion.identity) as GameObject;
		
		m_RoadScriptCurrent = m_LandCurrent.GetComponent<SFRoad>();
		// Each piece's SFRoad provides the point where the next piece attaches.
		conectPos = m_RoadScriptCurrent.GetConnectPoint();
        if (WillCallTheBoss&& m_DifficultyIndex == 3)
        {
			CallTheBoss(m_LandCurrent.transform.position);
        }
    }

	GameObject m_Boss;
	bool WillCallTheBoss = false;
	/// <summary>
	/// Does nothing while a boss exists, and WillCallTheBoss stays true then, so each new piece
	/// retries until that boss is gone. A new boss spawns 12 units right of pos and 2 units above
	/// the camera.
	/// </summary>
	void CallTheBoss(Vector3 pos){
		if(!m_Boss){
			Vector3 bossPos =pos;
            bossPos.x += 12;
            bossPos.y = Camera.main.transform.position.y + 2;
			m_Boss = Instantiate(BossCashe,bossPos,Quaternion.identity) as GameObject;
			WillCallTheBoss = false;
		}
	}

	/// <summary>
	/// Wraps after the last theme back to index 0, then starts 4 × 8 = 32 load coroutines.
	/// </summary>
	void LoadThemesAsyns(){
		m_ThemeIndex++;

        if (m_ThemeIndex >= m_ThemeList.Length)
        {
			m_ThemeIndex =0;
		}
        LoadStartLandAsyns();
		LoadNormalLandAsyns();
		LoadDifficultLandAsyns();
		LoadBossLandAsyns();
	}
	GameObject SpaceTimeDoor;
	int preThemeIndex =0;
	int[] perThemeIndex;
	
	int sourcesNum = 0;
	bool finishLoad =false;

    /// <summary>
    /// Counts each asset that arrives non-null; a null asset is not counted. When the count reaches
    /// partNum times the number of sets, the sets are complete and the theme change is prepared.
    /// </summary>
    IEnumerator SourcesLoader(string path,int difficultIndex,int num)
    {
         ResourceRequest request = Resources.LoadAsync(path);
          yield return request;
           if(request.asset != null && !finishLoad){
			sourcesNum++;
			switch(difficultIndex){
				case 0: StartLand[num] = request.asset as GameObject;break;
				case 1: NormalLand[num] = request.asset as GameObject;break;
				case 2: DifficultLand[num] = request.asset as GameObject;break;
				case 3: BossLand[num] = request.asset as GameObject;break;
			}
			if(sourcesNum>= partNum*m_DifficultyList.Length)
            {
				finishLoad = true;
                // This also stops any other coroutine on this component, such as a pending
                // LoadBoss; ReadyToChangeTheme then starts LoadBoss again for the new theme.
                StopAllCoroutines();
                ReadyToChangeTheme();
            }
		}
    }

    Vector3 SpaceTimePos;
    bool prepareToChangeTheme = false;
    void ReadyToChangeTheme()
    {
	    // The door goes at the current connect point, 3 units left of it at a fixed height of 0.8.
	    SpaceTimePos = conectPos;
        prepareToChangeTheme = true;
        // LandStuff is not reloaded here, so the current set keeps being used until the door is
        // reached.
        m_DifficultyIndex = 0;
        Vector3 doorPos = new Vector3(SpaceTimePos.x -3,0.8f,0);
        SpaceTimeDoor = SFEffectCreator.GetSingleTone().GetSpaceTimeDoor(doorPos);
        StartCoroutine(LoadBoss());
    }

	string PathMaker(string themeName,string difficulty){
		string path = "Scene/"+themeName+"/"+difficulty+"/"+difficulty;
		return path;
	}

	void  LoadTheLands(){


		LoadStartLand();
		LoadNormalLand();
		LoadDifficultLand();
		LoadBossLand();

	}

    bool hadNoramlSceneChangeTheme = false;
    int replaceIndex;
	/// <summary>
	/// Swaps each entry with a randomly chosen later one and mirrors every swap in m_BossList, so
	/// each theme stays paired with its boss; array must be no longer than m_BossList.
	/// </summary>
	string[] RoadSerialize(string[] array){
		for(int i=0;i<array.Length;i++){
			string themeName = array[i];
			string bossName = m_BossList[i];
			replaceIndex = Random.Range(i,array.Length-1);
			array[i] = array[replaceIndex];
			array[replaceIndex] = themeName; 
			m_BossList[i] = m_BossList[replaceIndex];
			m_BossList[replaceIndex] = bossName;
		}
		return array;

	}

	/// <summary>
	/// Random.Range with ints excludes its maximum, so each slot i swaps with a slot from i to
	/// Length-1; this shuffles in place and returns the same array.
	/// </summary>
	GameObject[] LandStuffSerialize(GameObject[] array){
		for(int i=0;i<array.Length-1;i++){
			GameObject swap = array[i];
			replaceIndex = Random.Range(i,array.Length);
			array[i] = array[replaceIndex];
			array[replaceIndex] = swap; 
		}
		return array;
		
	}

    /// <summary>
    /// Resets the loader state and switches to Releax mode, which halts progression until the door.
    /// The first five knockouts spawn DZGameStart 8 units right of the player; the sixth sets a
    /// flag, so reaching the next door calls KoTheFinalBoss.
    /// </summary>
    public void HadKOTheBoss()
    {
		koBossNum ++;
		koBossTime = Time.time;
		sourcesNum = 0;
		finishLoad = false;
		m_SceneMode = SceneMode.Releax;
        BossDistance = 1000;
        if (koBossNum < 6)
        {
            Instantiate(DZGameStart, SFGameManager.Manager().GetPlayerObj().transform.position + Vector3.right * 8, Quaternion.identity);
        }
        else {
            hadKoTheFinalBoss = true;
        }
		LoadThemesAsyns();
    }

    int koBossNum = 0;
    float koBossTime = 0;

    bool hadKoTheFinalBoss = false;

	float time;

    /// <summary>
    /// Spawns at most one box per 60 seconds, and only while NormalStyle runs. time starts at 0, so
    /// the first box comes once Time.time reaches 60.
    /// </summary>
    void FlySprizeBoxCreator()
    {
		if(Time.time - time >=60){
			time = Time.time;
			SpawFlyingSprizeBox();			
		}
    }

    void SpawFlyingSprizeBox()
    {
		Vector3 pos= transform.position;
		pos.z = 0;
		Instantiate(FlySprizeBox,pos+new Vector3(14,1,0),Quaternion.identity);
    }
	GameObject BossCashe;
    IEnumerator LoadBoss()
    {
		// Uses whatever m_ThemeIndex holds when the coroutine starts.
		ResourceRequest request = Resources.LoadAsync("prefabs/Boss/" +m_BossList[m_ThemeIndex]) ;
		yield return request;
		BossCashe = request.asset as GameObject;
    }

    /// <summary>
    /// Replaces the background with the current theme's prefab, 10 units along z from the camera.
    /// </summary>
    void CreateBG()
    {
        Destroy(BG);
        string bgPath = "BG/BG" + m_ThemeList[m_ThemeIndex];
        BG_New = Resources.Load(bgPath) as GameObject;
        BG = Instantiate(BG_New,Camera.main.transform.position+Vector3.forward*10,Quaternion.identity )as GameObject;
        
    }


    /// <summary>
    /// Cycles through 0 to 3 and back to 0, then reloads the chosen set.
    /// </summary>
    void ChangeDifficulty()
    {
		m_DifficultyIndex++;
        if (m_DifficultyIndex >= m_DifficultyList.Length)
        {
			m_DifficultyIndex = 0;
        }
		UpLoadLandStuff();
    }

    /// <summary>
    /// num always equals i, so coroutine i fills slot i of the start set.
    /// </summary>
    void LoadStartLandAsyns()
    {
		int num = 0;
		for(int i=0;i<partNum;i++){
			string stagePath = PathMaker(m_ThemeList[m_ThemeIndex],m_DifficultyList[0]);
			stagePath = stagePath+i;
			StartCoroutine(SourcesLoader(stagePath,0,num));
			num++;
		}
    }
    
    /// <summary>
    /// The synchronous counterpart used by Init; it fills every slot of the start set for the
    /// current theme immediately.
    /// </summary>
    void LoadStartLand()
    {
		int num = 0;
		for(int i=0;i<partNum;i++){
			string stagePath = PathMaker(m_ThemeList[m_ThemeIndex],m_DifficultyList[0]);
			stagePath = stagePath+i;
			StartLand[num] = Resources.Load(stagePath) as GameObject;
			num++;
		}
    }
   

    void LoadNormalLandAsyns()
    {
		int num = 0;
		for(int i=0;i<partNum;i++){
			string stagePath = PathMaker(m_ThemeList[m_ThemeIndex],m_DifficultyList[1]);
			stagePath = stagePath+i;
			StartCoroutine( SourcesLoader(stagePath,1,num));
			num++;
		}
    }
    
    void LoadNormalLand()
    {
		int num = 0;
		for(int i=0;i<partNum;i++){
			string stagePath = PathMaker(m_ThemeList[m_ThemeIndex],m_DifficultyList[1]);
			stagePath = stagePath+i;
			NormalLand[num] = Resources.Load(stagePath) as GameObject;
			num++;
		}
    }
  
    void LoadDifficultLandAsyns()
    {
		int num =0;
		for(int i=0;i<partNum;i++){
			string stagePath = PathMaker(m_ThemeList[m_ThemeIndex],m_DifficultyList[2]);
			stagePath = stagePath+i;
			StartCoroutine( SourcesLoader(stagePath,2,num));

			num++;
		}
    }
    
    void LoadDifficultLand()
    {
		int num = 0;
		for(int i=0;i<partNum;i++){
			string stagePath = PathMaker(m_ThemeList[m_ThemeIndex],m_DifficultyList[2]);
			stagePath = stagePath+i;
			DifficultLand[num] = Resources.Load(stagePath) as GameObject;
			num++;
		}
    }
    
    void LoadBossLandAsyns()
    {
		int num = 0;
		for(int i=0;i<partNum;i++){
			string stagePath = PathMaker(m_ThemeList[m_ThemeIndex],m_DifficultyList[3]);
			stagePath = stagePath+i;
			StartCoroutine( SourcesLoader(stagePath,3,num));

			num++;
		}
    }
    
    void LoadBossLand()
    {
		int num = 0;
		for(int i=0;i<partNum;i++){
			string stagePath = PathMaker(m_ThemeList[m_ThemeIndex],m_DifficultyList[3]);
			stagePath = stagePath+i;
			BossLand[num] = Resources.Load(stagePath) as GameObject;
			num++;
		}
    }
	


}
