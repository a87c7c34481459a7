/*
 * Every ten seconds, renames itself Prop plus its row number and shows that row's entry from
 * PropInfo.Prop. Rows past the end of the array are skipped.
 */
using UnityEngine;

public class PropFuntion : Num
{
	
	private UILabel m_label;
	
	void Start ()
	{
		m_label = GetComponent<UILabel> ();
		InvokeRepeating ("GetProp", 0, 10);
	}
	
	private void GetProp ()
	{
		string index = GetMyIndex ();
		transform.name = "Prop" + index;
		int PropPos = int.Parse (index);
		if (PropInfo.instance.Prop.Length >= PropPos) {
			m_label.text = PropInfo.instance.Prop [PropPos - 1].ToString ();
		}
	}
	
	
}
