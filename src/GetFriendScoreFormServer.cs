using UnityEngine;

using System.Collections.Generic;

using LitJson;

public class GetFriendScoreFormServer : MonoBehaviour
{
	
	public static void GetFriendScore(string json)
	{
		List<string[]> _temp = new List<string[]>();
		
		JsonData _json = JsonMapper.ToObject(json);
		
		for (int i = 0; i < _json .Count - 1; i++) 
		{
			string _str = _json[i.ToString()].ToString();
			
			string[] _single = _str.Split(new char[]{','});

			_temp.Add(_single);
		}
		
		MyInfo.SetMyFriendsScore(_temp);
	}
}
