using UnityEngine;

/// <summary>
/// The drone: mission score, saved "MyScore" and the battery.
/// </summary>
[System.Serializable]
public class FPSPlayerDrone : FPSPlayer
{
	public float currentScore;

	public int pMyScore;

	public GUIText RecStateGUI;

	public GUIText GUI_HighSCore;

	// Battery charge, 100 is full.
	private float pBattery = 100;

	// Charge lost per FixedUpdate step while active.
	private float pSpeedRazryadBattary;

	private bool pActive;

	public virtual void Start ()
	{
		pMyScore = PlayerPrefs.GetInt("MyScore");
	}

	public virtual void AplyGuiScore (float score)
	{
		currentScore += score;
	}

	/// <summary>
	/// Banks the mission score into the saved total; the caller clears currentScore afterwards.
	/// </summary>
	public virtual void SetScore ()
	{
		pMyScore += (int) currentScore;
		PlayerPrefs.SetInt("MyScore", pMyScore);
	}

	public virtual void ChangeSpeedRazryadBattary (float speed)
	{
		pSpeedRazryadBattary = speed;
	}

	public virtual void ChangeActive (bool ifactive)
	{
		pActive = ifactive;
	}

	public virtual void FixedUpdate ()
	{
		if (pActive)
		{
			pBattery -= pSpeedRazryadBattary;
			// An empty battery stops the drone; this ChangeActive also reaches pActive above.
			if (pBattery <= 0)
			{
				pBattery = 0;
				BroadcastMessage("ChangeActive", false);
			}
		}
	}
}
