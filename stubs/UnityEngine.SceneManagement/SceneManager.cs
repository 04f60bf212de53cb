// Stand-in for Unity's build settings and scene loading: the player gives the build order, each
// scene as a method that builds it in code; a load happens at the end of the frame (Engine).
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		internal static List<(string name, Action build)> buildOrder = new List<(string, Action)>();
		internal static int loaded = -1, pending = -1;

		/// <summary>The build order; a scene whose builder is null is not built yet.</summary>
		public static void SetBuildOrder(List<(string name, Action build)> scenes) => buildOrder = scenes;

		public static void LoadScene(string sceneName) => LoadScene(buildOrder.FindIndex(s => s.name == sceneName), sceneName);

		public static void LoadScene(int sceneBuildIndex) => LoadScene(sceneBuildIndex, "#" + sceneBuildIndex);

		static void LoadScene(int index, string asked)
		{
			if (index < 0 || index >= buildOrder.Count)
				Engine.Print($"Scene '{asked}' couldn't be loaded because it has not been added to the build settings");
			else if (buildOrder[index].build == null)
				Engine.Print($"scene {buildOrder[index].name} is not built yet");
			else
				pending = index;
		}
	}
}
