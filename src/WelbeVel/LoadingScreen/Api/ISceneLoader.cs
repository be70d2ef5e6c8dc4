/*
 * Scene queries and loads by name or build index; the tests show SceneLoader's async loads treat
 * every mode except Single as additive.
 */
using UnityEngine;

namespace WelbeVel.LoadingScreen.Api
{
	public interface ISceneLoader
	{
		string LoadedLevelName();

		int LoadedLevelIndex();

		int LevelCount();

		void LoadScene(string name, LoadMode loadMode);

		void LoadScene(int index, LoadMode loadMode);

		AsyncOperation LoadSceneAsync(string name, LoadMode loadMode);

		AsyncOperation LoadSceneAsync(int index, LoadMode loadMode);
	}
}
