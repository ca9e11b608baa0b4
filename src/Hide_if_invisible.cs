/*
 * Prints Visible or Invisible when this object's renderer comes into view of any camera or leaves
 * every camera's view.
 */
using System;
using UnityEngine;

[Serializable]
public class Hide_if_invisible : MonoBehaviour
{
	public virtual void Start ()
	{
	}

	public virtual void Update ()
	{
	}

	public virtual void OnBecameVisible ()
	{
		print("Visible");
	}

	public virtual void OnBecameInvisible ()
	{
		print("Invisible");
	}

	public virtual void Main ()
	{
	}
}
