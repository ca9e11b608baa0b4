/*
 * Releasing the mouse over this object's collider toggles the pitch of the object named "0Main
 * Camera" between 90 and 0 degrees. The state is kept in pTrigger and logged.
 */
using System;
using UnityEngine;

[Serializable]
public class btn_cam_change : MonoBehaviour
{
	public bool pTrigger;
	
	public virtual void  Start()
	{
	}
	
	public virtual void  OnMouseUp()
	{
		GameObject  mainCamera  =  GameObject.Find("0Main Camera");
		// Flipped before use, so the first click sets the pitch to 90.
		pTrigger = !pTrigger;
		if (pTrigger)
		{
			Vector3  angles  =  mainCamera.transform.localEulerAngles;
			angles.x = 90;
			mainCamera.transform.localEulerAngles = angles;
		}
		else
		{
			Vector3  angles  =  mainCamera.transform.localEulerAngles;
			angles.x = 0;
			mainCamera.transform.localEulerAngles = angles;
		}
		print(pTrigger);
	}
	
	public virtual void  Update()
	{
	}
	
	public virtual void Main()
	{
	}
}
