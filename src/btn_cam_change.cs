using System;
using UnityEngine;

[Serializable]
public class btn_cam_change : MonoBehaviour
{
	public bool pTrigger;
	
	public virtual void  Start()
	{
	}
	
	/// <summary>
	/// Each click alternates the camera x tilt between 90 and 0 degrees; the first click tilts
	/// down.
	/// </summary>
	public virtual void  OnMouseUp()
	{
		// Throws if no object named "0Main Camera" exists.
		GameObject  g  =  GameObject.Find("0Main Camera");
		pTrigger = !pTrigger;
		if (pTrigger)
		{
			int  a  =  90;
			Vector3  b  =  g.transform.localEulerAngles;
			float  c;
			b.x = c = a;
			Vector3  d;
			g.transform.localEulerAngles = d = b;
		}
		else
		{
			int  e  =  0;
			Vector3  f  =  g.transform.localEulerAngles;
			float  h;
			f.x = h = e;
			Vector3  i;
			g.transform.localEulerAngles = i = f;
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
