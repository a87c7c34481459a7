/*
 * Base of a row's picture. Start finds the UITexture and then calls GetTexture every ten seconds,
 * as PropFuntion and PropPrice do for their labels. The row number is the parent's name after
 * its first seven characters ("PropBox3" gives 3). The base has no pictures of its own, so a
 * subclass fills m_texture.
 */
using UnityEngine;

public class mTexture : MonoBehaviour
{
	
	protected UITexture m_texture;
	
	void Start ()
	{
		m_texture = GetComponent<UITexture> ();
		InvokeRepeating ("GetTexture", 0, 10);
	}
	
	protected string GetMyIndex ()
	{
		string parentName = transform.parent.name;
		return parentName.Substring (7, parentName.Length - 7);
	}
	
	protected virtual void GetTexture ()
	{
	}
}
