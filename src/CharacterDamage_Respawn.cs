/*
 * Takes damage like a destructible, but on reaching zero only plays a sound and spawns an effect,
 * then restores hit points to 100 a few physics steps later without being destroyed.
 */
using UnityEngine;

[System.Serializable]
public class CharacterDamage_Respawn : MonoBehaviour
{
	public	float		hitPoints = 100;
	public	Transform	deadReplacement;
	public	AudioClip	dieSound;

	private int pTime;
	private bool pOut;

	public	void	ApplyDamage (float damage) {
		if (hitPoints <= 0)
			return;
		
		hitPoints -= damage;
		if (hitPoints <= 0)
			Detonate();
	}
	
	public	void	Detonate ()
	{
		if (dieSound)
			AudioSource.PlayClipAtPoint (dieSound, transform.position);
		if (deadReplacement)
		{
			Instantiate(deadReplacement,transform.position,transform.rotation);
		}
		pOut = true;
	}	
	
	public void FixedUpdate()
	{
		if(pOut){
			pTime++;
			// pTime reaches 11 on the eleventh fixed step after Detonate, about 0.22 s at Unity's
			// default 0.02 s step.
			if(pTime>10){
				pTime = 0;
				pOut = false;
				Restart();
				print(pTime);
			}
		}
		
	}
	
	public void Restart ()
	{
		// Restores a fixed 100, whatever starting value the inspector set.
		hitPoints = 100;
	}
	
	public	static	void	CopyTransformsRecurse (Transform src, Transform dst)
	{
		dst.position = src.position;
		dst.rotation = src.rotation;
		foreach (Transform child in dst)
		{
			Transform	curSrc	= src.Find(child.name);
			if (curSrc)
				CopyTransformsRecurse (curSrc, child);	
		}
	}
	
	/// <summary>
	/// An empty handler, so an Impulse message reaches this object without effect.
	/// </summary>
	public void Impulse (Vector3 imp) {}
	
}
