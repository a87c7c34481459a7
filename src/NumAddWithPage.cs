/*
 * Turns a per-page row number into an overall rank every frame: label 3 with 10 rows per page on
 * page 2 shows 13.
 */
using UnityEngine;

public class NumAddWithPage : MonoBehaviour
{
	private UILabel m_label;
	
	private int rowNo;
	
	public int AmmountPerPage;
	// Use this for initialization
	void Start ()
	{
		m_label = GetComponent<UILabel> ();
		int.TryParse (m_label.text, out rowNo);
	}
	
	// Update is called once per frame
	void Update ()
	{
		m_label.text = (rowNo + (NextPage.currentpage-1) * AmmountPerPage).ToString ();
	}
}
