/*
 * Tracks hit points; when damage takes them to zero or below, it destroys the object, plays a
 * death sound and spawns a replacement posed to match.
 */
using UnityEngine;

[System.Serializable]
public class CharacterDamage1 : MonoBehaviour
{
	public	float		hitPoints = 100;
	public	Transform	deadReplacement;
	public	AudioClip	dieSound;
	
	public	void	ApplyDamage (float damage) {
		// Once dead, further damage is ignored, so ApplyDamage triggers Detonate at most once.
		if (hitPoints <= 0)
			return;
		
		hitPoints -= damage;
		if (hitPoints <= 0)
			Detonate();
	}
	
	public	void	Detonate ()
	{
		Destroy (gameObject);
		if (dieSound)
			AudioSource.PlayClipAtPoint (dieSound, transform.position);
		if (deadReplacement)
		{
			Transform	dead	= (Transform) Instantiate(deadReplacement,transform.position,transform.rotation);
			CopyTransformsRecurse (transform, dead);
		}
	}
	
	/// <summary>
	/// Matches each child of dst to a same-named direct child of src, recursively; unmatched
	/// children keep their pose.
	/// </summary>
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
}
