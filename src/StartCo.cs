/*
 * Downloads avatar textures in parallel and starts the server login once, after they have all
 * arrived. StartAvatarCo starts one coroutine per URL, and each writes its texture into
 * MyInfo.TankAvatar at its own index. Update counts the filled slots every frame.
 */
using UnityEngine;
using System.Collections;

public class StartCo : MonoBehaviour
{
	private static StartCo single;
	private int avatarLength;
	private bool hadStartGetAvatar;
	private int loadedCount;

	void Start ()
	{
		// Single returns null until this Start has run.
		single = GetComponent<StartCo>();
	}

	public static StartCo Single()
	{
		return single;
	}

	public void StartAvatarCo(string[] url)
	{
		avatarLength = url.Length;
		for(int i = 0;i < url.Length;i++)
		{
			StartCoroutine(ShowMyAvatar(url[i],i));
		}
		hadStartGetAvatar = true;
	}

	void Update()
	{
		if(hadStartGetAvatar)
		{
			for(int i = 0; i < avatarLength;i++)
			{
				if(MyInfo.TankAvatar[i] != null)
				{
					loadedCount++;
				}
				// Login fires only when every slot of TankAvatar is filled. If there are fewer
				// URLs than slots, the count never reaches TankAvatar.Length and login never
				// starts.
				if(loadedCount == MyInfo.TankAvatar.Length)
				{
					// Cleared so the login coroutine starts only once.
					hadStartGetAvatar = false;
					StartCoroutine(SFNetBase.GetManager().Login(MyInfo.MyId));
				}
			}
			// The count is rebuilt from scratch each frame.
			loadedCount = 0;
		}
	}

	IEnumerator ShowMyAvatar(string url,int index)
	{
		WWW www = new WWW(url);
		yield return www;
		MyInfo.TankAvatar[index] = www.texture;
	}

}
