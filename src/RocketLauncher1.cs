/*
 * Fires a copy of the projectile body along this object's forward axis at initialSpeed each time
 * Fire is called, limited by reloadTime and ammoCount.
 */
using UnityEngine;

[System.Serializable]
public class RocketLauncher1 : MonoBehaviour
{
	public Rigidbody projectile;
	public float initialSpeed = 20;
	public float reloadTime = 0.5f;
	public int ammoCount = 20;
	
	/// <summary>
	/// Starting at -10 lets the first shot through at once, since Time.time is always above 0.5 -
	/// 10.
	/// </summary>
	private float lastShot = -10;
	
	public virtual void Fire()
	{
		if (Time.time > reloadTime + lastShot && ammoCount > 0)
		{
			Rigidbody clone;
			clone = (Rigidbody)Instantiate(projectile, transform.position, transform.rotation);
			clone.velocity = transform.TransformDirection(new Vector3(0, 0, initialSpeed));
			
			// Ignore collisions between the missile and the character
			Physics.IgnoreCollision(clone.collider, transform.root.collider);
			
			lastShot = Time.time;
			ammoCount--;
		}
		
	}
	
	public virtual void Main()
	{
	}
	
}
