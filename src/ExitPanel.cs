/*
 * Pressing Escape in any frame plays "movein" on this object's Animator; QuitPanel plays
 * "moveout", and ExitApp calls Application.Quit.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class ExitPanel : MonoBehaviour
{

	public Transform Panel;

	public virtual void  ExitApp()
	{
		Application.Quit();
	}

	public virtual void  QuitPanel()
	{
		pet.Animate(this.GetComponent<Animator>(), "moveout");
	}

	public virtual void  PanelIn()
	{
		pet.Animate(this.GetComponent<Animator>(), "movein");
	}

	public virtual void  Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			PanelIn();
		}
	}
}
