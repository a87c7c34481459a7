/*
 * Base with empty virtual PlayerWin and PlayerFail, the messages SFBreakFree sends its caster.
 */
using UnityEngine;

public class SFCapturer : MonoBehaviour {
	public virtual void PlayerWin(){}
	public virtual void PlayerFail(){}
}
