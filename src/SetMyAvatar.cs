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
		WWW date = new WWW(user_avatar_url);
		yield return date;
		tex = date.texture;


	}
	/// <summary>
	/// Downloads run one after another; slot 0 is the player, friends follow from slot 1 onward.
	/// </summary>
	public IEnumerator BuildAvatarArr(string user_avatar_url,string[] fri_url)
	{
		// An empty friend list still yields one slot.
		Texture2D[] tex_arr = new Texture2D[fri_url.Length + 1];
		WWW date = new WWW(user_avatar_url);
		yield return date;
		tex_arr[0] = date.texture;
		for (int i = 0; i <fri_url.Length ; i++) {
				WWW date1 = new WWW(fri_url[i]);
				yield return date1;
				tex_arr[i + 1] = date1.texture;
		}
		SetMyStaticAvatarArr (tex_arr);
	}

	public void SetMyStaticAvatarArr(Texture2D[] arr)
	{
		TankInfoArray.WeiboAvatar = arr;
	}

	IEnumerator LoadAvatar(string url)
	{
		WWW date = new WWW(url);
		yield return date;
		tex = date.texture;
	}
}
