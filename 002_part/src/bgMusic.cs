using System;
using UnityEngine;

/// <summary>
/// Keeps the background music playing across scenes. When a new scene brings its own "BG" copy,
/// every copy but the first one found is destroyed.
/// </summary>
[Serializable]
public class bgMusic : MonoBehaviour
{
	public virtual void Awake()
	{
		UnityEngine.Object.DontDestroyOnLoad(this.gameObject);
	}

	public virtual void Update()
	{
		GameObject[] bgObjects = null;
		bgObjects = GameObject.FindGameObjectsWithTag("BG");
		// With one copy there is nothing to remove.
		if (bgObjects.Length == 1)
		{
			return;
		}
		for (int i = 1; i < bgObjects.Length; i++)
		{
			UnityEngine.Object.Destroy(bgObjects[i]);
		}
	}
}
