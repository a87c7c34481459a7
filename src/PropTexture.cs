/*
 * Fills the base's texture with its row's picture from PropInfo.Avatar and renames itself Texture
 * plus the row number. Rows past the end of the array keep their texture.
 */
using UnityEngine;

public class PropTexture : mTexture
{
	
	protected override void GetTexture ()
	{
		string index = GetMyIndex ();
		transform.name = "Texture" + index;
		
		
		int PropPos = int.Parse (index);
		if (PropInfo.instance.Avatar.Length >= PropPos) {
			m_texture.mainTexture = PropInfo.instance.Avatar [PropPos - 1];
		}
		
	}
}
