using System;
using UnityEngine;

/// <summary>
/// Same kill-zone behaviour as InstantDeathCollider.
/// </summary>
[Serializable]
public class InstantDeathCollider1 : MonoBehaviour
{
	public virtual void OnTriggerEnter ( Collider col  )
	{
		FPSPlayer player = (FPSPlayer) col.GetComponent(typeof(FPSPlayer));
		if ((bool) player)
		{
			player.ApplyDamage((float) 10000);
		}
		else
		{
			if ((bool) col.rigidbody)
			{
				UnityEngine.Object.Destroy(col.rigidbody.gameObject);
			}
			else
			{
				UnityEngine.Object.Destroy(col.gameObject);
			}
		}
	}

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
