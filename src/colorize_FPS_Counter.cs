/*
 * At start, tints this object's GUIText material with color, which defaults to black.
 */
using System;
using UnityEngine;

[Serializable]
public class colorize_FPS_Counter : MonoBehaviour
{
	public Color color;
	
	public colorize_FPS_Counter()
	{
		color = Color.black;
	}
	
	public virtual void  Start()
	{
		guiText.material.color = color;
	}
	
	public virtual void  Update()
	{
	}
	
	public virtual void Main()
	{
	}
}
