/*
 * Wraps Unity's legacy Application level API behind ISceneLoader, mapping each LoadMode to the
 * matching single or additive call for both scene names and build indices.
 */
using System;
using UnityEngine;

namespace WelbeVel.LoadingScreen.Api
{
	public class SceneLoader : ISceneLoader
	{
		public SceneLoader()
		{
		}

		public string LoadedLevelName()
		{
		    return Application.loadedLevelName;
		}

		public int LoadedLevelIndex()
		{
		    return Application.loadedLevel;
		}

		public int LevelCount()
		{
		    return Application.levelCount;
		}

		/// <summary>
		/// Only Single and Additive are handled, so any other LoadMode value loads nothing.
		/// </summary>
		public void LoadScene(string name, LoadMode loadMode)
		{
		    if (loadMode == LoadMode.Single)
		    {
		        Application.LoadLevel(name);
		    }
		    if (loadMode == LoadMode.Additive)
		    {
		        Application.LoadLevelAdditive(name);
		    }
		}

		public void LoadScene(int index, LoadMode loadMode)
		{
		    if (loadMode == LoadMode.Single)
		    {
		        Application.LoadLevel(index);
		    }
		    if (loadMode == LoadMode.Additive)
		    {
		        Application.LoadLevelAdditive(index);
		    }
		}

		public AsyncOperation LoadSceneAsync(string name, LoadMode loadMode)
		{
		    // Unlike LoadScene, any mode other than Single takes the additive branch here, and the
		    // returned AsyncOperation lets callers track progress.
		    return loadMode == LoadMode.Single?Application.LoadLevelAsync(name):Application.LoadLevelAdditiveAsync(name);
		}

		public AsyncOperation LoadSceneAsync(int index, LoadMode loadMode)
		{
			return loadMode == LoadMode.Single?Application.LoadLevelAsync(index):Application.LoadLevelAdditiveAsync(index);
		}
	}
}
