using UnityEngine;

/// <summary>
/// Boat mission: Mission_01 with the compass following the boat.
/// </summary>
[System.Serializable]
public class Mission_02 : Mission_01
{
	private GameObject pTargetLodka;

	public virtual void setTargetLodka (GameObject lodka)
	{
		pTargetLodka = lodka;
	}

	public override void FixedUpdate ()
	{
		// The boat moves, so the compass target is refreshed every step.
		if (enabled)
			changeTargetCompass(pTargetLodka.transform.position);
		base.FixedUpdate();
	}
}
