/*
 * At start, tints this object's GUIText material if ifGUI_Text is set, otherwise its GUITexture if
 * ifGUI_Texture is set, and otherwise its renderer's material.
 */
using System;
using UnityEngine;

[Serializable]
public class colorize : MonoBehaviour
{
	public Color color;
	
	public bool ifGUI_Text;
	
	public bool ifGUI_Texture;
	
	public colorize()
	{
		// Black is only the default; a color set on the instance takes its place.
		color = Color.black;
	}
	
	public virtual void  Start()
	{
		if (ifGUI_Text)
		{
			guiText.material.color = color;
		}
		else
		{
			if (ifGUI_Texture)
			{
				guiTexture.color = color;
			}
			else
			{
				renderer.material.color = color;
			}
		}
	}
	
	public virtual void Main()
	{
	}
}
