using UnityEngine;

/// <summary>
/// Player health; a fatal hit restarts the current level.
/// </summary>
[System.Serializable]
public class FPSPlayer : MonoBehaviour
{
	public float hitPoints = 100;

	public float maximumHitPoints = 100;

	public virtual void ApplyDamage (float damage)
	{
		// Dead players ignore further hits, so Detonate runs at most once.
		if (hitPoints <= 0)
			return;

		hitPoints -= damage;
		if (hitPoints <= 0)
			Detonate();
	}

	public virtual void Detonate ()
	{
		hitPoints = 0;
		Application.LoadLevel(Application.loadedLevel);
	}
}
