/*
 * Applies and toggles the shared pet.musicStat flag on every AudioSource tagged "Music", showing
 * SpSwap[0] while sound is on and SpSwap[1] while off.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class MuteSound : MonoBehaviour
{
	public Sprite[] SpSwap;

	public virtual void Awake()
	{
		// Reapplies the stored flag when the object wakes, so music objects in a newly loaded
		// scene match the last choice.
		GameObject[] musicObjects = GameObject.FindGameObjectsWithTag("Music");
		if (pet.musicStat)
		{
			for (int i = 0; i < musicObjects.Length; i++)
			{
				musicObjects[i].GetComponent<AudioSource>().mute = false;
			}
		}
		else
		{
			for (int j = 0; j < musicObjects.Length; j++)
			{
				musicObjects[j].GetComponent<AudioSource>().mute = true;
			}
		}
	}

	public virtual void muteSound()
	{
		GameObject[] musicObjects = GameObject.FindGameObjectsWithTag("Music");
		// The flag is flipped inside the loop, so it stays unchanged when no "Music" object
		// exists.
		if (pet.musicStat)
		{
			for (int i = 0; i < musicObjects.Length; i++)
			{
				musicObjects[i].GetComponent<AudioSource>().mute = true;
				pet.musicStat = false;
			}
		}
		else
		{
			for (int j = 0; j < musicObjects.Length; j++)
			{
				musicObjects[j].GetComponent<AudioSource>().mute = false;
				pet.musicStat = true;
			}
		}
	}

	public virtual void Update()
	{
		if (pet.musicStat)
		{
			this.GetComponent<Image>().sprite = this.SpSwap[0];
		}
		else
		{
			this.GetComponent<Image>().sprite = this.SpSwap[1];
		}
	}
}
