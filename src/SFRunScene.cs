/*
 * Endless runner scene. It keeps at most two land segments alive and spawns the next one from an
 * eight-slot prefab list, chaining each at the previous segment's connect point as this object
 * moves right. GameStart, and then every 500 units of travel, start an asynchronous load of a
 * theme's eight segments into a cache. When all of them arrive, a space-time door is placed at the
 * latest connect point. Coming within 6 units of the door swaps the cache in shuffled, teleports
 * the player, rebuilds the background and restarts the distance count.
 */
using UnityEngine;
using System.Collections;

public class SFRunScene : MonoBehaviour {

	public GameObject FlySprizeBox;
	
	public GameObject StartLand;
	public bool isLandTest;
	public GameObject TestLand;
	
	private enum SceneMode
	{
		Normal,
		KOFinalBoss,
	}
	
	
	private string[] m_ThemeList = {"Countryside","Candy","Sky","Egypt","North","City"};
	
	
	int m_ThemeIndex;
	GameObject[] LandStuff;
	GameObject[] LandCashe;
	
	int partNum = 8;
	private GameObject m_LandCurrent;
	private GameObject m_LandOld;
	
	Vector3 offset = new Vector3(2.55f,0,0);
	GameObject BG_New;
	GameObject BG;
	SFRoad m_RoadScriptCurrent;
	
	Vector3 conectPos;
	Vector3 m_cameraStartPos;
	Vector3 SpaceTimePos;
	bool prepareToChangeTheme;
	bool hadNoramlSceneChangeTheme;
	
	public string theme;
	
	Vector3 m_startPos = new Vector3(-8,-2.8f,0);
	
	GameObject CatchThemTip;
	
	private static SFRunScene m_Scene;
	// Use this for initialization
	
	
	float dist;
	
	bool startChangeTheme;
	void Start () {
		SFGameManager.Manager().SetAchievement(
			SFPlayerDataManager.DataManager().GetScore(),
			SFPlayerDataManager.DataManager().GetCoin(),
			SFPlayerDataManager.DataManager().GetKoBossList(),
			SFPlayerDataManager.DataManager().GetDist(),
			SFPlayerDataManager.DataManager().GetDiamond()
		);
		// The diamonds are the game manager's now; the run's end adds them to the emptied store.
		SFPlayerDataManager.DataManager().Clean();
			
		// All eight slots hold StartLand until the first theme batch has been swapped in.
		conectPos = m_startPos;
		LandStuff = new GameObject[partNum];
		LandCashe = new GameObject[partNum];
		// GetManager returns this instance only after Start has run.
		m_Scene = GetComponent<SFRunScene>();
		CatchThemTip = transform.FindChild ("CatchThem").gameObject;
		CatchThemTip.SetActive(false);
		for(int i=0;i<LandStuff.Length;i++)
		{
			LandStuff[i] = StartLand;
		}
		
		Init();
	}
	void Init()
	{
		CreateLand();
		CreateBG();
		m_cameraStartPos = Camera.main.transform.position;
	}
	
	public static SFRunScene GetManager()
	{
		return m_Scene;
	}
	
	bool WillCallTheBoss;
	
	GameObject m_Boss;
	public void GameStart()
	{
		LoadThemesAsyns();
		CatchThemTip.SetActive(true);
	}
	
	GameObject SpaceTimeDoor;
	
	int preThemeIndex;
	int[] perThemeIndex;
	
	bool isNew;
	int index;
	void Update () 
	{
		dist = transform.position.x - m_cameraStartPos.x;	
		
		// Once this object is more than 36 units past the current segment's origin, the next
		// segment spawns and the oldest is destroyed.
		if(transform.position.x - m_LandCurrent.transform.position.x > 36)
		{
			CreateLand();
		}
		
		// startChangeTheme blocks a second trigger until the door is passed, and passing it resets
		// the distance origin.
		if(dist >500 && !startChangeTheme)
		{
			// GameStart loads index 0, Countryside, without incrementing. The first 500-unit
			// trigger moves to 1, Candy.
			m_ThemeIndex ++;
			LoadThemesAsyns();
			startChangeTheme = true;
		}
		
		if(prepareToChangeTheme)
		{
			
			if(SpaceTimePos.x - transform.position.x < 6)
			{
				
				UpLoadLandStuff();
				prepareToChangeTheme = false;
				// Clearing finishLoad lets the next batch call ReadyToChangeTheme again.
				finishLoad =false;
				
				
				Destroy(SpaceTimeDoor);
				// The player lands 5.12 units to the right of the door point.
				SFGameManager.Manager().SpaceTime(SFGameManager.Manager().GetPlayerObj().transform.position,SpaceTimePos+Vector3.right*5.12f);
				CreateBG();
				
				m_cameraStartPos = transform.position;
				startChangeTheme = false;
				
				CatchThemTip.SetActive(false);
			}
		}
	}
	
	void LoadTheLands()
	{
		for(int i = 0;i<partNum;i++)
		{
			string landPath = PathMaker(m_ThemeList[m_ThemeIndex]);
			
			
			landPath += i;
			LandStuff[i] = Resources.Load(landPath) as GameObject;
		}
	}
	
	private void LoadLandsAsyns()
	{
		for(int i = 0;i<partNum;i++)
		{
			
			string path = PathMaker(m_ThemeList[m_ThemeIndex]);
			path += i;
			
			StartCoroutine(SourcesLoader(path,i));
		}
	}
	
	void UpLoadLandStuff()
	{
		if(!isLandTest)
		{
			// Copies the loaded prefab references from the cache into the active list.
			LandCashe.CopyTo(LandStuff, 0);
		}else
		{
			for(int i =0;i<LandStuff.Length;i++)
				LandStuff[i] = TestLand;
		}
		
		
		LandStuffSerialize(LandStuff);
		
		
		
		Resources.UnloadUnusedAssets();
	}
	
	int replaceIndex;
	
	/// <summary>
	/// Shuffles in place.
	/// </summary>
	GameObject[] LandStuffSerialize(GameObject[] array)
	{
		
		for(int i=0;i<array.Length-1;i++)
		{
			GameObject swap =  array[i];
			// The integer Random.Range excludes its maximum, so the swap index runs from i to the
			// last slot, which gives a uniform Fisher-Yates shuffle.
			replaceIndex = Random.Range(i,array.Length);
			
			array[i] = array[replaceIndex];
			array[replaceIndex] = swap;
		}
		return array;
	}
	
	void CreateLand()
	{
		// The index advances before use, so the first call spawns slot 1, and slot 7 is followed
		// by slot 0.
		index++;
		Destroy(m_LandOld);
		m_LandOld = m_LandCurrent;
		if(index >= LandStuff.Length)
		{
			index = 0;
		}
		
		
		m_LandCurrent = Instantiate(LandStuff[index],conectPos+offset,Quaternion.identity) as GameObject;
		
		m_RoadScriptCurrent = m_LandCurrent.GetComponent<SFRoad>();
		
		// Every land prefab needs an SFRoad component that supplies the next connect point. The
		// next segment is placed 2.55 units to the right of it.
		conectPos = m_RoadScriptCurrent.GetConnectPoint();
		
	}
	
	void LoadThemesAsyns()
	{
		// Resetting the counter makes it count only this batch. The theme index wraps from 6 back
		// to 0.
		sourcesNum = 0;
		if(m_ThemeIndex >= m_ThemeList.Length)
		{
			m_ThemeIndex = 0;
		}
		
		LoadLandsAsyns();
	}
	
	void ReadyToChangeTheme()
	{
		SpaceTimePos = conectPos;
		prepareToChangeTheme = true;
		
		
		
		// The door is drawn 3 units before the connection point, at height 0.8.
		Vector3 pos = new Vector3(SpaceTimePos.x-3,0.8f,0);
		SpaceTimeDoor = SFEffectCreator.GetSingleTone().GetSpaceTimeDoor(pos);
		System.GC.Collect();
	}
	int sourcesNum;
	
	IEnumerator SourcesLoader(string path,int num)
	{
		// Paths take the form Run/<theme>/<slot>, for example Run/Candy/3.
		ResourceRequest request = Resources.LoadAsync(path);
		
		yield return request;
		LandCashe[num] = request.asset as GameObject;
		sourcesNum ++;
		
		if(!finishLoad && sourcesNum>=partNum)
		{
			// This runs once the last of the eight loads has arrived. StopAllCoroutines also stops
			// any other coroutine running on this component.
			StopAllCoroutines();
			finishLoad = true;
			ReadyToChangeTheme();
		}
	}
	
	bool finishLoad;
	
	string PathMaker(string themeName)
	{
		string path;
		
		path = "Run/" +themeName + "/";
		
		return path;
	}
	
	void FlySprizeBoxCreator()
	{
		// Spawns at most one box per 60 seconds, 14 units ahead of this object and 1 unit up.
		if(Time.time - time >= 60)
		{
			time = Time.time;
			SpawFlyingSprizeBox();
			
		}
	}
	float time;
	void SpawFlyingSprizeBox()
	{
		Vector3 pos = transform.position;
		pos.z = 0;
		Instantiate(FlySprizeBox,pos + new Vector3(14,1,0),Quaternion.identity);
	}
	
	
	void CreateBG()
	{
		
		Destroy(BG);
		string path = "BG/BG"+m_ThemeList[m_ThemeIndex];
		
		BG_New = Resources.Load(path) as GameObject;
		
		// The background is loaded from BG/BG<theme> and placed 10 units in front of the camera
		// along z.
		BG = Instantiate(BG_New,Camera.main.transform.position+Vector3.forward*10,Quaternion.identity) as GameObject;
	}
}
