/*
 * Stores a level ID, settable at runtime, and passes it to SwitchScene when LoadLevel is called.
 */
using UnityEngine;

public class MenuManager : MonoBehaviour {

	[SerializeField]
	private SwitchScene _switchScene;
	[SerializeField]
	private string _levelID;

	public void SetLevelID(string levelID)
	{
		_levelID = levelID;

	}

	public void LoadLevel()
	{
		_switchScene.LoadLevel(_levelID);

	}

}
