/*
 * Creates the event manager and callback objects once per run and keeps them alive across scene
 * loads.
 */
using UnityEngine;

public class DontDestroyManager : MonoBehaviour {
	
	public GameObject EventManager;
	public GameObject CallBack;
	private GameObject ManagerClone;
	private GameObject CallBackClone;
	/// <summary>
	/// These flags are static, so they stay set after a scene change, and later scenes do not
	/// create duplicates.
	/// </summary>
	public static bool IsHaveEventManager;
	public static bool IsHaveCallBack;
	// Use this for initialization
	void Start () {
		
		if(!IsHaveEventManager)
		{
			ManagerClone = Instantiate(EventManager, transform.position, transform.rotation) as GameObject;
			IsHaveEventManager = true;
			DontDestroyOnLoad(ManagerClone);
		}
		if(!IsHaveCallBack)
		{
			CallBackClone = Instantiate(CallBack, transform.position, transform.rotation) as GameObject;
			IsHaveCallBack = true;
			DontDestroyOnLoad(CallBackClone);
		}
		
	}
}
