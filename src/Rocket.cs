/*
 * A projectile that picks one of three explosion prefabs when it starts. It spawns that prefab
 * where it first hits something and destroys itself, or destroys itself anyway after timeOut
 * seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
[RequireComponent(typeof(Rigidbody))]
public class Rocket : MonoBehaviour
{
	public GameObject explosion;
	public GameObject explosion_2;
	public GameObject explosion_3;
	public float timeOut = 3;
	
	public int pRandomFire; 
	
	public virtual IEnumerator Start()
	{
		pRandomFire = Random.Range(1, 4);
		
		// A rocket that hits nothing removes itself after timeOut seconds.
		yield return new WaitForSeconds(timeOut);
		Kill();
	}
	
	public virtual void OnCollisionEnter( Collision collision )
	{
		ContactPoint contact = collision.contacts[0];
		// Turns the explosion so its negative Z axis lines up with the surface normal at the first
		// contact point.
		Quaternion rot = Quaternion.FromToRotation(-Vector3.forward, contact.normal);
		
		if (pRandomFire == 1)
		{
			Instantiate(explosion, contact.point, rot);
		}
		else
		{
			if (pRandomFire == 2)
			{
				Instantiate(explosion_2, contact.point, rot);
			}
			else if (pRandomFire == 3)
			{
				Instantiate(explosion_3, contact.point, rot);
			}
			
		}
		
		Kill();
	}
	
	public virtual void Kill()
	{
		Destroy(gameObject);
	}
	
	public virtual void Main()
	{
	}
	
}
