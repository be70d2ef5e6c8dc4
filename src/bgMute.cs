/*
 * Works like MuteSound, but for the "BG" track with pet.bgStat, and affects only the first object
 * found. It also offers the same 0.3 second delayed scene load.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class bgMute : MonoBehaviour
{
	public Sprite[] SpSwap;

	public virtual void Awake()
	{
		// Awake does nothing when no "BG" object exists; bgMusic removes duplicate copies, so
		// usually only one is found.
		GameObject[] bgObjects = GameObject.FindGameObjectsWithTag("BG");
		if (bgObjects.Length > 0)
		{
			if (pet.bgStat)
			{
				bgObjects[0].GetComponent<AudioSource>().mute = false;
			}
			else
			{
				bgObjects[0].GetComponent<AudioSource>().mute = true;
			}
		}
	}

	public virtual void muteSound()
	{
		GameObject[] bgObjects = GameObject.FindGameObjectsWithTag("BG");
		// Unlike Awake, this needs at least one "BG" object present.
		if (pet.bgStat)
		{
			bgObjects[0].GetComponent<AudioSource>().mute = true;
			pet.bgStat = false;
		}
		else
		{
			bgObjects[0].GetComponent<AudioSource>().mute = false;
			pet.bgStat = true;
		}
	}

	public virtual void Update()
	{
		if (pet.bgStat)
		{
			this.GetComponent<Image>().sprite = this.SpSwap[0];
		}
		else
		{
			this.GetComponent<Image>().sprite = this.SpSwap[1];
		}
	}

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
