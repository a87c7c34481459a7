/*
 * Clicking the object loads the scene named LuckyDraw.
 */
using UnityEngine;

public class SkipLevelClick : MonoBehaviour {

	void OnClick () {
        Application.LoadLevel("LuckyDraw");
    }
}
