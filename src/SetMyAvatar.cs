/*
 * Downloads the player's and friends' avatar images with WWW coroutines and publishes them as the
 * static avatar array that the friend ranking reads.
 */
using UnityEngine;
using System.Collections;

public class SetMyAvatar : MonoBehaviour {
	Texture2D[] avatars;
	Texture2D tex;



	public void PutMyParam(string user_avatar_url,string[] fri_url)
	{
		StartCoroutine(BuildAvatarArr(user_avatar_url,fri_url));
	}

		/// <summary>
		/// The texture is kept in tex.
		/// </summary>
		public IEnumerator SetMine(string user_avatar_url)
		{
		WWW www = new WWW(user_avatar_url);
		yield return www;
		tex = www.texture;


	}
	/// <summary>
	/// Fetches one URL at a time, with each yield waiting for that download. Slot 0 holds the
	/// player's image and friend i lands in slot i + 1, so an empty friend list still yields a
	/// one-element array.
	/// </summary>
	public IEnumerator BuildAvatarArr(string user_avatar_url,string[] fri_url)
	{
		Texture2D[] tex_arr = new Texture2D[fri_url.Length + 1];
		WWW www = new WWW(user_avatar_url);
		yield return www;
		tex_arr[0] = www.texture;
		for (int i = 0; i <fri_url.Length ; i++) {
				WWW friendWww = new WWW(fri_url[i]);
				yield return friendWww;
				tex_arr[i + 1] = friendWww.texture;
		}
		SetMyStaticAvatarArr (tex_arr);
	}

	public void SetMyStaticAvatarArr(Texture2D[] arr)
	{
		TankInfoArray.WeiboAvatar = arr;
	}

	IEnumerator LoadAvatar(string url)
	{
		WWW www = new WWW(url);
		yield return www;
		tex = www.texture;
	}
}
