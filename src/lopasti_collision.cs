/*
 * Logs the name of each collider that begins touching this object's collider.
 */
using System;
using UnityEngine;

[Serializable]
public class lopasti_collision : MonoBehaviour
{
	public virtual void  OnCollisionEnter( Collision collision  )
	{
		if (collision.collider)
		{
			print(collision.collider.name);
		}
	}
	
	public virtual void Main()
	{
	}
}
