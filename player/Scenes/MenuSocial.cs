// The Menu scene's ranking, follow, store and props parts.
using UnityEngine;

public static partial class Scenes
{
	static void MenuSocial()
	{
	}
}
