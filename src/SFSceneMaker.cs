/*
 * Builds an endless level from themed land prefabs loaded from Resources as this object moves
 * right. Update measures the distance from a start point, raises the difficulty at set distances
 * and swaps the piece caches, and CreateLand chains pieces end to end from those caches. A theme
 * change stores the join point, and when that point comes near, Update starts the space-time
 * effect and a new background. Past 1500 units the boss pieces load and the next piece calls the
 * boss. HadKOTheBoss starts the cycle again.
 */
using System;
using UnityEngine;

    /// <summary>
    /// 关卡设计器
    /// </summary>
    public class SFSceneMaker : MonoBehaviour
    {
        /// <summary>
        /// Member names are used as folder and file names in resource paths through ToString, so
        /// renaming one breaks loading.
        /// </summary>
        public enum Difficultty
        {
            start = 0,
            normal = 1,
            difficult = 2,
            creazy = 3,
            boss = 4
        }

        /// <summary>
        /// Theme names are indexed by the shuffled theme IDs; bossList uses the same index, so it
        /// must be at least as long.
        /// </summary>
        private string[] startSceneName = new string[5] { "Candy", "Countryside", "Sky", "Egypt", "North" };
        private string[] bossList=new string[5]{"LvBu","LvBu","LvBu","LvBu","LvBu"};

        private GameObject[] NextSceneCashe;
        private GameObject[] CurrentSceneCashe;
        private GameObject m_LandCurrent;
        private GameObject m_LandOld;
        private GameObject BG;
        private SFRoad m_RoadScriptCurrent;
        private Vector3 m_cameraStartPos;
        //Required by test
        public bool BossTestMode;
        public GameObject[] BossModeLand;

        private Difficultty m_difficulty;
        private int[] m_ThemeIDArray;
        private int m_ThemeIDNow;
        /// <summary>
        /// Each theme and difficulty folder must hold prefabs numbered 0 to 7, for example
        /// Scene/Candy/start/start0 to start7.
        /// </summary>
        private int m_PartsNum = 8;
        private bool hadChangeThemeNormal;
        private Vector3 m_startPos = new Vector3(-8.0f,-2.8f, 0);

        private bool WillCallTheBoss;

        private static SFSceneMaker m_Maker;

        float LengthHadPass = 0.0f;

        Vector3 conectPos;

        void Start()
        {
            conectPos = m_startPos;
            m_cameraStartPos = transform.position;
            if (!BossTestMode)
            {
                LoadFirstThemeScene();
                CreateBG();
            }
            else
            {
                // Test mode skips theme loading and backgrounds and only repeats the BossModeLand
                // pieces, since Update also skips the distance rules.
                CurrentSceneCashe=BossModeLand;
            }
            CreateLand();

            m_Maker = GetComponent<SFSceneMaker>();
        }

        public static SFSceneMaker Maker()
        {
            return m_Maker;
        }

       public void HadKOTheBoss()
        {
          // Resetting m_cameraStartPos makes distance start again from zero, so every distance
          // rule below fires again in turn.
          m_difficulty= Difficultty.start;
          m_cameraStartPos = transform.position;
          LoadFirstThemeScene();
          // ChangeTheme right after the reshuffle moves to the second theme of the new order and
          // loads its start pieces, since m_difficulty is start.
          ChangeTheme();
          hadChangeThemeNormal = false;
        }

        void Update()
        {
            float distance =transform.position.x-m_cameraStartPos.x ;
            if (transform.position.x-m_LandCurrent.transform.position.x > 36.0)
            {
                CreateLand();
            }
            if (!BossTestMode)//不是在测试模式
            {
                // Switches to the current theme's normal pieces (after a boss the cache holds start
                // pieces, so they are loaded here); isNew makes CreateLand start at a random piece.
                if (distance > 30 && distance < 60 && m_difficulty != Difficultty.normal)
                {
                    m_difficulty = Difficultty.normal;
                    LoadNextSceneCashe();
                    isNew = true;
                    // After this both fields point to one array, so a later LoadNextSceneCashe
                    // also changes the pieces CreateLand uses.
                    CurrentSceneCashe = NextSceneCashe;
                }

                // Runs once per cycle: with m_difficulty still normal, ChangeTheme loads the next
                // theme's normal pieces.
                if (distance > 360 && !hadChangeThemeNormal)
                {
                    isNew = true;
                    ChangeTheme();
                    hadChangeThemeNormal = true;
                }
                if (distance > 800 && m_difficulty != Difficultty.difficult && m_difficulty != Difficultty.boss)
                {
                    m_difficulty = Difficultty.difficult;
                    isNew = true;
                    SFGameManager.Manager().DifficultSpeed();
                    ChangeTheme();
                }

                if (distance > 1500 && m_difficulty != Difficultty.boss)
                {
                    m_difficulty = Difficultty.boss;
                    LoadNextSceneCashe();
                    isNew = true;
                    WillCallTheBoss = true;
                }
                if (prepareToChangeTheme == true)
                {
                    // The effect starts when the stored join point is less than 6 units ahead, and
                    // it is given a point 5.12 units past that join point.
                    if (SpaceTimePos.x - transform.position.x < 6.0f)
                    {
                        prepareToChangeTheme = false;
                        SFGameManager.Manager().SpaceTime(SFGameManager.Manager().GetPlayerObj().transform.position, SpaceTimePos + (Vector3.right * 5.12f));
                        CreateBG();
                    }
                }
            }
        }

        private void CreateLand()
        {
            // Destroying the piece from two steps back keeps at most two pieces alive, the current
            // one and the previous one.
            Destroy(m_LandOld);
            LandStuff = CurrentSceneCashe;
            if (isNew)
            {
                // A fresh cache starts at a random piece; after that, pieces follow in order and
                // wrap, so with 8 pieces a start of 6 gives 6, 7, 0, 1.
                index = UnityEngine.Random.Range(0, LandStuff.Length);
                isNew = false;
            }
            m_LandOld = m_LandCurrent;
            if (index >= LandStuff.Length) index = 0 ;
            // Each piece is placed 2.55 units right of the previous piece's end marker, and its
            // own marker becomes the next join point.
            m_LandCurrent = Instantiate(LandStuff[index], conectPos + offset, Quaternion.identity) as GameObject;
            m_RoadScriptCurrent = m_LandCurrent.GetComponent<SFRoad>();
            conectPos = m_RoadScriptCurrent.GetConnectPoint();
            index++;
            if (WillCallTheBoss&&m_difficulty==Difficultty.boss)
            {
                CallTheBoss(m_LandCurrent.transform.position);
            }
        }

        private string PathMaker(string themeName, string difficulty)
        {
            string path ="Scene/"+ themeName +"/"+ difficulty +"/"+ difficulty;
            return path;
        }

        /// <summary>
        /// serizlize array elements
        /// </summary>
        /// <param name="array"></param>
        /// <returns></returns>
        private int[] RoadSerialize(int[] array)
        {
            for (int i = 0; i < array.Length - 1; i++)
            {
                int swap = array[i];
                replaceIndex = UnityEngine.Random.Range(i, array.Length);
                array[i] = array[replaceIndex];
                array[replaceIndex] = swap;
            }
            return array;
        }

        private void LoadFirstThemeScene()
        {
            // Starts from IDs 0 to 4 in order, shuffles them and uses the first as the current
            // theme; new arrays replace both caches.
            m_ThemeIDArray = new int[startSceneName.Length];
            NextSceneCashe = new GameObject[m_PartsNum];
            CurrentSceneCashe = new GameObject[m_PartsNum];
            for(int i=0;i<m_ThemeIDArray.Length;i++)
            {
                m_ThemeIDArray[i] = i;
            }

            m_ThemeIDArray = RoadSerialize(m_ThemeIDArray);
          m_ThemeIDNow = 0;
            for (int i = 0; i < m_PartsNum; i++)
            {


                string path = PathMaker(startSceneName[m_ThemeIDArray[m_ThemeIDNow]], Difficultty.start.ToString());
                path += i.ToString();
                CurrentSceneCashe[i] = Resources.Load(path) as GameObject;

                path = PathMaker(startSceneName[m_ThemeIDArray[m_ThemeIDNow]], Difficultty.normal.ToString());
                path += i.ToString();
                NextSceneCashe[i] = Resources.Load(path) as GameObject;
            }
        }

         void CreateBG()
        {
            Destroy(BG);
            string BGname = "BG/BG" + startSceneName[m_ThemeIDArray[m_ThemeIDNow]];
            BG_New =Resources.Load(BGname) as GameObject ;
            BG = Instantiate(BG_New, Camera.main.transform.position + Vector3.forward * 10, Quaternion.identity )as GameObject;
        }

        private void ChangeTheme()
        {
            m_ThemeIDNow++;
            if (m_ThemeIDNow >= m_ThemeIDArray.Length) m_ThemeIDNow = 0;
            
            SpaceTimePos = conectPos;
            
            CurrentSceneCashe = NextSceneCashe;
            LoadNextSceneCashe();
         
            prepareToChangeTheme = true;
            GC.Collect();
        }
        /// <summary>
        /// change new theme
        /// </summary>
       void LoadNextSceneCashe()
        {
            for (int i = 0; i < m_PartsNum; i++)
            {
     
                // Uses the current theme and difficulty, so callers set m_ThemeIDNow and
                // m_difficulty first; for example, theme Sky at difficult loads
                // Scene/Sky/difficult/difficult0 to 7.
                string path = PathMaker(startSceneName[m_ThemeIDArray[m_ThemeIDNow]], m_difficulty.ToString());
                path += i.ToString();
                NextSceneCashe[i] = Resources.Load(path) as GameObject;
            }
        }

        /// <summary>
        /// 创建boss
        /// </summary>
      void  CallTheBoss(Vector3 pos)
      {
          // Unity's null check means a destroyed boss counts as absent; WillCallTheBoss stays set
          // until a boss is made.
          if (!m_Boss)
          {
              GameObject boss = Resources.Load("prefabs/Boss/" + bossList[m_ThemeIDNow]) as GameObject;
              Vector3 bossPos = pos;
              // The boss appears 12 units right of the new piece's origin and 2 units above the
              // camera.
              bossPos.x += 12f;
              bossPos.y = Camera.main.transform.position.y + 2;
              m_Boss = Instantiate(boss, bossPos, Quaternion.identity) as GameObject;
              WillCallTheBoss = false;
          }
      }

        private GameObject[] LandStuff;
        private int index;
        private int replaceIndex;
        private Vector3 offset=new Vector3(2.55f,0,0);
        private GameObject BG_New;
        private bool isNew = true;

        private Vector3 SpaceTimePos;
        private bool prepareToChangeTheme;
        private GameObject m_Boss;
    }
