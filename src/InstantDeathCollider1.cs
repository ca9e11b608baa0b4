/*
 * An FPSPlayer that enters this trigger takes 10000 damage; any other entrant's GameObject, or its
 * rigidbody's GameObject when one exists, is destroyed.
 */
using System;
using UnityEngine;

[Serializable]
public class InstantDeathCollider1 : MonoBehaviour
{
	public virtual void OnTriggerEnter ( Collider col  )
	{
		FPSPlayer player = (FPSPlayer) col.GetComponent(typeof(FPSPlayer));
		if (player)
		{
			player.ApplyDamage(10000);
		}
		else
		{
			if (col.rigidbody)
			{
				Destroy(col.rigidbody.gameObject);
			}
			else
			{
				Destroy(col.gameObject);
			}
		}
	}

	/// <summary>
	/// Reset adds a BoxCollider when none is present before marking the collider as a trigger.
	/// </summary>
	public virtual void Reset ()
	{
		if (this.collider == null)
		{
			this.gameObject.AddComponent(typeof(BoxCollider));
		}
		this.collider.isTrigger = true;
	}

	public virtual void Main ()
	{
	}
}
