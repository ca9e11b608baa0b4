/*
 * Kills whatever enters this trigger: an FPSPlayer takes 10000 damage, and any other object is
 * destroyed, using the rigidbody's GameObject when the collider has a rigidbody.
 */
using System;
using UnityEngine;

[Serializable]
public class InstantDeathCollider : MonoBehaviour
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
	/// If no collider exists, Reset adds a BoxCollider so that isTrigger can then be set.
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
