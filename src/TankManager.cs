/*
 * Lazy singleton: GetManager creates a TankManager GameObject when none exists, and Unity's null
 * check also treats a destroyed instance as missing.
 */
using UnityEngine;

public class TankManager : MonoBehaviour {
	private static TankManager m_Tank;
	public static TankManager GetManager() {
		if(!m_Tank)
		{
			GameObject holder = new GameObject("TankManager");
			holder.AddComponent<TankManager>();
			m_Tank = holder.GetComponent<TankManager>();
		}
		return m_Tank;
	}
	public void UpLoadList()
	{
	}
	public void SetListToPanel()
	{
	}
}
