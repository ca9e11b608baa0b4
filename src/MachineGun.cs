/*
 * Fires hitscan shots at a fixed rate and shows their effects. Fire is called while shooting and
 * starts one FireOneShot coroutine per shot due. Each coroutine spends a bullet, plays effects,
 * raycasts and applies force and damage to what it hits. It then records the frame and re-enables
 * the component, so LateUpdate shows the muzzle flash that frame. Reload refills bulletsLeft from
 * the clips count.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class MachineGun : MonoBehaviour
{
	public float range = 100.0f;
	public float fireRate = 0.05f;
	public float force = 10.0f;
	public float damage = 5.0f;
	public int bulletsPerClip = 30;
	public int clips = 1;
	public float reloadTime = 0.5f;
	public ParticleSystem hitParticles = null;
	public ParticleSystem PuliParticles = null;
	public ParticleSystem DimokParticles = null;
	public Renderer muzzleFlash;
	public AudioClip soundShoot = null;
	public AudioClip soundShootPopadanie = null;
	public AudioClip soundReload = null;
	public GameObject rootObj = null;
	public int bulletsLeft = 0;
	private float nextFireTime = 0.0f;
	private int m_LastFrameShot = -1;
	public GameObject SledPuli_obj;

    /// <summary>
    /// Sets the same defaults as the field initializers; Unity can then replace public fields with
    /// serialized Inspector values.
    /// </summary>
    public MachineGun()
    {
        range = 100.0f;
        fireRate = 0.05f;
        force = 10.0f;
        damage = 5.0f;
        bulletsPerClip = 30;
        clips = 1;
        reloadTime = 0.5f;
        m_LastFrameShot = -1;
    }

    public virtual void Start()
	{
		if(SledPuli_obj != null) {
		}
		if (hitParticles)
			hitParticles.Stop ();
		if (PuliParticles)
			PuliParticles.Stop ();
		if (DimokParticles)
			DimokParticles.Stop ();
	}

	public virtual void LateUpdate()
	{
		if (muzzleFlash) {
			// The flash stays on only in the frame a shot was recorded. Any other frame hides it
			// and disables the component, which stops LateUpdate until FireOneShot sets enabled
			// again.
			if (m_LastFrameShot == Time.frameCount) {
				muzzleFlash.enabled = true;
			} else {
				muzzleFlash.enabled = false;
				enabled = false;

				if (audio) {
				}

			}
		}
	}

	public virtual void Fire()
	{
		if (bulletsLeft <= 0)
			return;

		// If the schedule fell more than one fireRate behind, it restarts one frame back, which
		// caps the catch-up. With fireRate 0.05 and deltaTime 0.1, shots are due at t-0.1 and
		// t-0.05, so two are fired.
		if (nextFireTime < Time.time - fireRate)
			nextFireTime = Time.time - Time.deltaTime;

		while (nextFireTime < Time.time && bulletsLeft > 0) {
			StartCoroutine(FireOneShot());
			nextFireTime += fireRate;
		}
	}

	public virtual IEnumerator FireOneShot()
	{
		// The bullet is spent before any wait for hit particles, so Fire starts no more shots than
		// bullets. The clamp below keeps the count at zero or above.
		bulletsLeft--;
		if(SledPuli_obj != null) SledPuli_obj.animation.Play();

		if (PuliParticles)
			PuliParticles.Play ();

		if (DimokParticles)
			DimokParticles.Play ();

		if (soundShoot)
			audio.PlayOneShot (soundShoot, 1f);

		Vector3 direction = transform.TransformDirection (Vector3.forward);
		RaycastHit hit = new RaycastHit ();

		// Casts from this object along its forward axis and reaches no farther than range.
		if (Physics.Raycast (transform.position, direction, out hit, range)) {

			float pDelta = hit.distance / 3;

			// A hit on a collider with the same name as rootObj gets no particles, force or
			// damage.
			if(hit.collider.name == rootObj.name) {
			} else {


				if (hitParticles) {
					hitParticles.transform.position = hit.point;
					hitParticles.transform.rotation = Quaternion.FromToRotation (Vector3.forward, hit.normal);
 					// The wait grows with distance: a hit 30 units away with deltaTime 0.02 waits
 					// 10 × 0.02 = 0.2 seconds.
 					yield return new WaitForSeconds (pDelta*Time.deltaTime);
					hitParticles.Play ();
				}

				if (hit.rigidbody)
					hit.rigidbody.AddForceAtPosition (force * direction, hit.point);

				if (hit.collider)
					hit.collider.SendMessageUpwards ("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
			}

			if(hit.collider) {
				// Only colliders with these exact names play the hit sound, and the rootObj check
				// does not apply here.
				if(hit.collider.name == "QuadroCycle" || hit.collider.name == "Audience" || hit.collider.name == "Mishen") {
					if (soundShootPopadanie)
						audio.PlayOneShot (soundShootPopadanie, 1f);
				}
			}
		}

		// This runs after any particle wait, so the recorded frame can be later than the shot.
		m_LastFrameShot = Time.frameCount;
		enabled = true;

		if (bulletsLeft < 0)
			bulletsLeft = 0;
	}

	public virtual IEnumerator Reload()
	{
		yield return new WaitForSeconds (reloadTime);

		if (soundReload)
			AudioSource.PlayClipAtPoint (soundReload, transform.position);

		// The wait and sound happen even with no clips left, but then the magazine is not
		// refilled.
		if (clips > 0) {
			clips--;
			bulletsLeft = bulletsPerClip;
		}
	}

	public virtual int GetBulletsLeft()
	{
		return bulletsLeft;
	}
}
