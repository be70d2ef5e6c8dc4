/*
 * Loads the named scene after a 0.3 second delay, run as a coroutine.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class SwitchScene : MonoBehaviour
{
	public virtual void LoadLevel(string lname)
	{
		this.StartCoroutine(this.WaitTime(0.3f, lname));
	}

	public virtual IEnumerator WaitTime(float time, string lname)
	{
		yield return new WaitForSeconds(time);
		Application.LoadLevel(lname);
	}
}
