/*
 * Moves its own object to the pointer's world position, 100 units in front of cam, on each onDrag
 * call.
 */
using System;
using UnityEngine;

[Serializable]
public class g : MonoBehaviour
{
	public Camera cam;

	public virtual void onDrag()
	{
		this.transform.position = this.cam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 100f));
	}
}
