/*
 * Labels a row with its number, taken from the parent's name after its first seven characters, and
 * renames itself No plus that number.
 */
using UnityEngine;

public class Num : MonoBehaviour
{
	
	void Start ()
	{
		string index = GetMyIndex ();
		GetComponent<UILabel> ().text = index;
		transform.name = "No" + index;
	}
	
	protected string GetMyIndex ()
	{
		string parentName = transform.parent.name;
		return parentName.Substring (7, parentName.Length - 7);
	}
}
