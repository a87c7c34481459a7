/*
 * Reads a JSON object whose rows sit under keys "0", "1" and so on, splits each row on commas, and
 * stores the rows as the friends' scores in MyInfo.
 */
using UnityEngine;

using System.Collections.Generic;

using LitJson;

public class GetFriendScoreFormServer : MonoBehaviour
{
	
	public static void GetFriendScore(string json)
	{
		List<string[]> _scores = new List<string[]>();
		
		JsonData _json = JsonMapper.ToObject(json);
		
		// The loop stops one short of Count, so the last entry is never read: for Count 4, only
		// keys "0" to "2" are parsed.
		for (int i = 0; i < _json .Count - 1; i++) 
		{
			string _row = _json[i.ToString()].ToString();
			
			string[] _fields = _row.Split(new char[]{','});

			_scores.Add(_fields);
		}
		
		MyInfo.SetMyFriendsScore(_scores);
	}
}
