/*
 * Gives a bike hit points; when damage takes them to zero it plays a sound, spawns wreck and bonus
 * prefabs, tells the Drone to subtract 100 score and show a race-out message, then destroys
 * itself.
 */
using UnityEngine;

[System.Serializable]
public class CharacterDamage_bike : MonoBehaviour
{
	public	float		hitPoints = 100;
	public	Transform	deadReplacement;
	public	Transform	PickUpBonus;
	public	AudioClip	dieSound;
	
	private GameObject ObjDrone;
	
	public	void Start () {
		// Looked up once by name; Detonate broadcasts its score and message to this object.
		ObjDrone = GameObject.Find("Drone");	
	}
	
	public	void	ApplyDamage (float damage) {
		if (hitPoints <= 0)
			return;
		
		hitPoints -= damage;
		// The zero check above stops later damage from detonating twice.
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
		if (PickUpBonus)
		{
			Instantiate(PickUpBonus,transform.position,transform.rotation);
		}
		ObjDrone.BroadcastMessage("AplyGuiScore", -100);	
		ObjDrone.BroadcastMessage("FieldMission", "You dropped out of the race!");	
		
		Destroy (gameObject);
	}
	
	/// <summary>
	/// Poses each child of dst like the same-named child of src, recursively.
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
	
	public void Impulse (Vector3 imp) {}
}
