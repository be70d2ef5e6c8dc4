using System;
using UnityEngine;

/// <summary>
/// Keeps the background music playing across scenes. When a new scene brings its own "BG" copy,
/// the copy that once played alone destroys every other one.
/// </summary>
[Serializable]
public class bgMusic : MonoBehaviour
{
	private bool alone;

	public virtual void Awake()
	{
		UnityEngine.Object.DontDestroyOnLoad(this.gameObject);
	}

	public virtual void Update()
	{
		GameObject[] bgObjects = GameObject.FindGameObjectsWithTag("BG");
		// With one copy there is nothing to remove.
		if (bgObjects.Length == 1)
		{
			this.alone = true;
			return;
		}
		for (int i = 0; i < bgObjects.Length; i++)
		{
			if (this.alone && bgObjects[i] != this.gameObject)
			{
				UnityEngine.Object.Destroy(bgObjects[i]);
			}
		}
	}
}
