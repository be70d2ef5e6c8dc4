/*
 * Level-select screen: Start marks each of the four slots whose pet.Level flag is 1, selectLevel
 * highlights the chosen sparkle, and nextBTn loads "Level" plus the number after 0.3 seconds.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Menu : MonoBehaviour
{
	public Transform next;

	public string levNo;

	public Transform[] complete;

	public ParticleSystem[] Sparkle;

	public virtual void Start()
	{
		for (int i = 0; i < 4; i++)
		{
			if (pet.Level[i] == 1)
			{
				pet.Visible(this.complete[i], true);
			}
		}
	}

	public virtual void selectLevel(string no)
	{
		pet.Enable(this.next, true);
		this.levNo = no;
		// The number is 1-based: "4" lights Sparkle[3] and loads "Level4". It must parse as an
		// integer from 1 to 4.
		int levelIndex = int.Parse(this.levNo);
		for (int i = 0; i < 4; i++)
		{
			this.Sparkle[i].enableEmission = false;
		}
		this.Sparkle[levelIndex - 1].enableEmission = true;
	}

	public virtual void nextBTn()
	{
		this.LoadLevel("Level" + this.levNo);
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
