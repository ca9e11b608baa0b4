/*
 * On mouse release over this object's collider, saves the active terrain's detail density and
 * full-LOD tree count to PlayerPrefs, then logs the stored density.
 */
using System;
using UnityEngine;

[Serializable]
public class button_Save : MonoBehaviour
{
	public GameObject pObjTerrain;
	
	public virtual void  Start()
	{
	}
	
	public virtual void  OnMouseUp()
	{
		PlayerPrefs.SetFloat("Terrain_detailObjectDensity", Terrain.activeTerrain.detailObjectDensity);
		PlayerPrefs.SetFloat("Terrain_treeMaximumFullLODCount", Terrain.activeTerrain.treeMaximumFullLODCount);
		print(PlayerPrefs.GetFloat("Terrain_detailObjectDensity"));
	}
	
	public virtual void  Update()
	{
	}
	
	public virtual void Main()
	{
	}
}
