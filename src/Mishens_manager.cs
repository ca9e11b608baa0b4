/*
 * Shows or hides this object's children based on how many levels are unlocked, as saved in
 * PlayerPrefs, and hides the five mission pickups on Start.
 */
using UnityEngine;

[System.Serializable]
public class Mishens_manager : MonoBehaviour
{
	public int pCurrentMission;
	public GameObject PickUp4Mission_01;
	public GameObject PickUp4Mission_02;
	public GameObject PickUp4Mission_03;
	public GameObject PickUp4Mission_04;
	public GameObject PickUp4Mission_05;

    /// <summary>
    /// Null slots are skipped, so fewer than five pickups can be set.
    /// </summary>
    public virtual void ActivePickUpMission( bool pSwitch )
	{
		if(PickUp4Mission_01) PickUp4Mission_01.SetActiveRecursively( pSwitch );
		if(PickUp4Mission_02) PickUp4Mission_02.SetActiveRecursively( pSwitch );
		if(PickUp4Mission_03) PickUp4Mission_03.SetActiveRecursively( pSwitch );
		if(PickUp4Mission_04) PickUp4Mission_04.SetActiveRecursively( pSwitch );
		if(PickUp4Mission_05) PickUp4Mission_05.SetActiveRecursively( pSwitch );
	}

	public virtual void Start()
	{
		SetActiveLevel();
		ActivePickUpMission(false);
	}

	public virtual void StandBy()
	{
		for( int a = 0; a < transform.childCount; a++)
		{
			// Only the first child is left active.
			if(a == 0)
				transform.GetChild(a).gameObject.SetActiveRecursively( true );
			else
				transform.GetChild(a).gameObject.SetActiveRecursively( false );
		}
	}

	public virtual void Check_Hide()
	{
		for( int a = 0; a < transform.childCount; a++)
		{
			transform.GetChild(a).gameObject.SetActiveRecursively( false );
		}
	}

	public virtual void SetActiveLevel()
	{
		// With EnabledLevels 3, missions 0 to 2 are shown and mission 3 is hidden. A missing key
		// reads as 0, which hides every mission from 0 up.
		if(PlayerPrefs.GetInt("EnabledLevels") - 1 >= pCurrentMission)
			StandBy();
		else
			Check_Hide();
	}
}
