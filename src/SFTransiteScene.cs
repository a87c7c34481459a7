/*
 * Intermediate scene: it runs garbage collection, unloads unused assets, then loads the scene
 * named in NextScene asynchronously. Callers set NextScene before loading this scene.
 */
using UnityEngine;

public class SFTransiteScene : MonoBehaviour
{
	public static string NextScene;
	void Start () {
		System.GC.Collect();
		Resources.UnloadUnusedAssets();
		Application.LoadLevelAsync(NextScene);
	}
}
