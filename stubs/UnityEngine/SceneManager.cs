// Stand-in for the Unity engine: the scene's objects, and the scene that a script asks for, which
// the host loads.
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static readonly List<GameObject> spawned = new List<GameObject>();
		public static int? requested;

		public static void LoadScene(int sceneBuildIndex)
		{
			requested = sceneBuildIndex;
		}
	}
}

// The fighters import UnityEngine.UI and use nothing in it; a namespace reaches another assembly
// only through a type, so it holds this empty one.
namespace UnityEngine.UI
{
	internal class UI
	{
	}
}
