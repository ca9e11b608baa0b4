/*
 * On spawn, damages every collider within explosionRadius in proportion to its closeness, pushes
 * their rigidbodies, emits particles briefly and then removes itself.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class bb : MonoBehaviour {
	public float explosionRadius = 5;
	public float explosionPower = 10;
	public float explosionDamage = 100;
	public float explosionTimeout = 2.0f;
	public IEnumerator Start()
	{
		Vector3 explosionPosition = this.transform.position;
		Collider[] colliders = Physics.OverlapSphere(explosionPosition, explosionRadius);
		
		for (int i=0; i<colliders.Length; i++) {
			Vector3 closestPoint = colliders[i].ClosestPointOnBounds(explosionPosition);
			float distance =Vector3.Distance(closestPoint, explosionPosition);
			// Damage falls linearly to zero at the edge: with radius 5, a collider 2 away takes (1
			// − 0.4) × 100 = 60.
			float hitPoints = 1.0f - Mathf.Clamp01(distance / explosionRadius);
			hitPoints *= explosionDamage;
			colliders[i].SendMessageUpwards("ApplyDamage", hitPoints, SendMessageOptions.DontRequireReceiver);
		}

		colliders = Physics.OverlapSphere (explosionPosition, explosionRadius);
		
		for (int i = 0; i < colliders.Length; i++)
			if (colliders [i].rigidbody)
				colliders [i].rigidbody.AddExplosionForce (explosionPower, explosionPosition, explosionRadius, 3.0f);
			
		if (particleEmitter) {
			particleEmitter.emit = true;
			yield return new WaitForSeconds (0.5f);
			particleEmitter.emit = false;
		}
		
		// The timeout starts after the particle wait, so with an emitter the object lasts about
		// 2.5 seconds.
		Destroy(gameObject, explosionTimeout);
		
	}
}
