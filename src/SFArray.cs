using UnityEngine;

public class SFArray : MonoBehaviour
{
	public struct MyListCell
	{
		public string name;
		public string id;
		public int score;
		public Texture2D avatar;
	}

	public MyListCell[] CreateList(string[] name, string[] id, int[] score, Texture2D[] avatar)
	{
		// All four arrays must be at least as long as name, or indexing throws.
		MyListCell[] cell = new MyListCell[name.Length];
		for (int i = 0; i < cell.Length; i++)
		{
			cell[i].name = name[i];
			cell[i].id = id[i];
			cell[i].score = score[i];
			cell[i].avatar = avatar[i];
		}
		return cell;
	}

	/// <summary>
	/// Sorts by score from high to low, in place and also returned. The j loop covers the whole
	/// array, so this is not the usual exchange sort.
	/// </summary>
	public MyListCell[] Sequence(MyListCell[] list)
	{
		for(int i = 0; i<list.Length;i++)
		{
			for(int j = 0; j<list.Length;j++)
			{
				if(list[i].score > list[j].score)
				{
					MyListCell temp = list[i];
					list[i] = list[j];
					list[j] = temp;
				}
			}
		}
		return list;
	}
}
