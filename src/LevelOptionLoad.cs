/*
 * Prepares either the menu or a level from saved PlayerPrefs. In the menu (ifMenu), Awake writes a
 * default for each missing key, and Start shows the saved score and asks objAdsUnity for an ad
 * after 3 s. In a level, Awake and Start broadcast the saved control, motor and start-position
 * settings to the object named Drone, remove scene objects that the settings turn off, and half a
 * second later start the Help tutorial or tips in free flight. In both cases Start also picks the
 * quality level from QualityImg.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class LevelOptionLoad : MonoBehaviour
{
	public Terrain pterraine;

	public bool ifMenu;

	public int pMyScore;

	public GUIText GUI_HighSCore;

	public GameObject objPlants;

	public GameObject objCheckAllFinish;

	public GameObject objCheckAllMishen;

	public GameObject objPickUps_Score;

	public GameObject objPickUps_Puli;

	public GameObject objPickUps_Rocket;

	private GameObject PlayerObj;

	private int pCurrentSelect;

	private Vector3 endPosition;

	private Quaternion endRotation;

	public Camera camera1;

	public Camera camera2;

	public Camera camera3;

	public Camera camera4;

	public GameObject objAdsUnity;

	public LevelOptionLoad ()
	{
	}

	public virtual void Awake ()
	{
		// The level branch of Awake broadcasts to this object, so a level scene needs a GameObject
		// named Drone.
		this.PlayerObj = GameObject.Find("Drone");
		this.pCurrentSelect = PlayerPrefs.GetInt("CurrentSelectLevel");
		if (this.ifMenu)
		{
			if (!PlayerPrefs.HasKey("isEnablePlants"))
			{
				// Devices with fewer than 4 cores get 1. In a level, any nonzero value destroys
				// objPlants and selects lightmap 1.
				if (SystemInfo.processorCount < 4)
				{
					PlayerPrefs.SetInt("isEnablePlants", 1);
				}
				else
				{
					PlayerPrefs.SetInt("isEnablePlants", 0);
				}
			}
			if (!PlayerPrefs.HasKey("QualityImg"))
			{
				PlayerPrefs.SetInt("QualityImg", 2);
			}
			if (!PlayerPrefs.HasKey("isSelectTiltControll"))
			{
				PlayerPrefs.SetInt("isSelectTiltControll", 1);
			}
			if (!PlayerPrefs.HasKey("isSelectSimpleControll"))
			{
				PlayerPrefs.SetInt("isSelectSimpleControll", 0);
			}
			if (!PlayerPrefs.HasKey("MotorSelectCurrent"))
			{
				PlayerPrefs.SetInt("MotorSelectCurrent", 0);
			}
			if (!PlayerPrefs.HasKey("WeaponMarker"))
			{
				PlayerPrefs.SetInt("WeaponMarker", 0);
			}
			if (!PlayerPrefs.HasKey("WeaponPitard"))
			{
				PlayerPrefs.SetInt("WeaponPitard", 0);
			}
			if (!PlayerPrefs.HasKey("MyScore"))
			{
				PlayerPrefs.SetInt("MyScore", 0);
			}
			if (!PlayerPrefs.HasKey("MotorBuy0"))
			{
				PlayerPrefs.SetInt("MotorBuy0", 1);
			}
			if (!PlayerPrefs.HasKey("MotorBuy1"))
			{
				PlayerPrefs.SetInt("MotorBuy1", 0);
			}
			if (!PlayerPrefs.HasKey("MotorBuy2"))
			{
				PlayerPrefs.SetInt("MotorBuy2", 0);
			}
			if (!PlayerPrefs.HasKey("FreeFLy"))
			{
				PlayerPrefs.SetInt("FreeFLy", 0);
			}
			if (!PlayerPrefs.HasKey("CurrentSelectLevel"))
			{
				PlayerPrefs.SetInt("CurrentSelectLevel", 0);
			}
			if (!PlayerPrefs.HasKey("EnabledLevels"))
			{
				PlayerPrefs.SetInt("EnabledLevels", 0);
			}
			if (!PlayerPrefs.HasKey("Tips_next"))
			{
				PlayerPrefs.SetInt("Tips_next", 1);
			}
			if (!PlayerPrefs.HasKey("Tips_Enabl"))
			{
				PlayerPrefs.SetInt("Tips_Enabl", 1);
			}
			// Starting at 1 keeps StartHelp_Enabl below 2, so the first free flight runs the
			// tutorial.
			if (!PlayerPrefs.HasKey("StartHelp_Enabl"))
			{
				PlayerPrefs.SetInt("StartHelp_Enabl", 1);
			}
			if (!PlayerPrefs.HasKey("ifNovice"))
			{
				PlayerPrefs.SetInt("ifNovice", 10);
			}
			if (!PlayerPrefs.HasKey("CmaView"))
			{
				PlayerPrefs.SetInt("CmaView", 0);
			}
		}
		else
		{
			this.PlayerObj.BroadcastMessage("SelectTiltControll", PlayerPrefs.GetInt("isSelectTiltControll"));
			this.PlayerObj.BroadcastMessage("SetSimpleControll", PlayerPrefs.GetInt("isSelectSimpleControll"));
		}
	}

	/// <summary>
	/// Waits 3 s after the menu starts, then sends ViewAdsUnity to objAdsUnity.
	/// </summary>
	public virtual IEnumerator viewAds ()
	{
		yield return new WaitForSeconds(3);
		objAdsUnity.SendMessage("ViewAdsUnity");
		print("send ViewAdsUnity");
	}

	public virtual IEnumerator Start ()
	{
		// The values 1, 2 and 3 map to Fastest, Simple and Good; any other value leaves the
		// current quality level unchanged.
		if (PlayerPrefs.GetInt("QualityImg") == 1)
		{
			QualitySettings.currentLevel = QualityLevel.Fastest;
		}
		else
		{
			if (PlayerPrefs.GetInt("QualityImg") == 2)
			{
				QualitySettings.currentLevel = QualityLevel.Simple;
			}
			else
			{
				if (PlayerPrefs.GetInt("QualityImg") == 3)
				{
					QualitySettings.currentLevel = QualityLevel.Good;
				}
			}
		}
		if (this.ifMenu)
		{
			this.camera1.enabled = true;
			this.camera2.enabled = false;
			this.camera3.enabled = false;
			this.camera4.enabled = false;
			this.pMyScore = PlayerPrefs.GetInt("MyScore");
			this.AplyGuiScore(this.pMyScore);
			StartCoroutine(viewAds());
		}
		else
		{
			// Picks the finish marker whose child index is CurrentSelectLevel minus 1; for
			// example, level 3 uses child 2. If no child matches, endPosition and endRotation keep
			// their default struct values.
			int i = 0;
			while (i < this.objCheckAllFinish.transform.childCount)
			{
				if (i == this.pCurrentSelect - 1)
				{
					this.endPosition = this.objCheckAllFinish.transform.GetChild(i).position;
					this.endRotation = this.objCheckAllFinish.transform.GetChild(i).rotation;
				}
				i++;
			}
			if (PlayerPrefs.GetInt("FreeFLy") == 0)
			{
				this.PlayerObj.BroadcastMessage("ToStartposition", this.endPosition);
				this.PlayerObj.BroadcastMessage("RotateDrone", this.endRotation);
			}
			if (PlayerPrefs.GetInt("isEnablePlants") != 0)
			{
				Destroy(this.objPlants);
				this.pterraine.lightmapIndex = 1;
			}
			else
			{
				this.pterraine.lightmapIndex = 2;
			}
			this.PlayerObj.BroadcastMessage("ChangeMotor", PlayerPrefs.GetInt("MotorSelectCurrent"));
			// Free flight removes the targets, finish markers and score pickups. Destroy takes
			// effect after this frame, so the loop above has already read the markers.
			if (PlayerPrefs.GetInt("FreeFLy") == 1)
			{
				Destroy(this.objCheckAllMishen);
				Destroy(this.objCheckAllFinish);
				Destroy(this.objPickUps_Score);
			}
			// Each weapon pickup is removed unless its matching weapon key is nonzero.
			if (PlayerPrefs.GetInt("WeaponMarker") == 0)
			{
				Destroy(this.objPickUps_Puli);
			}
			if (PlayerPrefs.GetInt("WeaponPitard") == 0)
			{
				Destroy(this.objPickUps_Rocket);
			}
			yield return new WaitForSeconds(0.5f);
			// The Unity object check fails if Drone was not found or was destroyed during the
			// wait.
			if (PlayerPrefs.GetInt("FreeFLy") == 1 && this.PlayerObj)
			{
				// Help.StopHelp raises StartHelp_Enabl when the tutorial ends, so later free
				// flights get tips instead.
				if (PlayerPrefs.GetInt("StartHelp_Enabl") < 2)
				{
					this.PlayerObj.BroadcastMessage("StartHelp");
				}
				else
				{
					this.PlayerObj.BroadcastMessage("StartTips");
				}
			}
		}
	}

	public virtual void FixedUpdate ()
	{
		// GetKey is true on every fixed step while the key is held. R erases all saved prefs,
		// which the next menu Awake reseeds with defaults; M sets the score to 7500 and
		// EnabledLevels to 20.
		if (Input.GetKey("r"))
		{
			PlayerPrefs.DeleteAll();
		}
		if (Input.GetKey("m"))
		{
			PlayerPrefs.SetInt("MyScore", 7500);
			PlayerPrefs.SetInt("EnabledLevels", 20);
		}
	}

	public virtual void AplyGuiScore ( int score  )
	{
		// For example, 7500 shows as "7500 $". Rewind restarts the animation from its beginning
		// even if it is already playing.
		this.GUI_HighSCore.text = score + " $";
		this.GUI_HighSCore.animation.Rewind();
		this.GUI_HighSCore.animation.Play();
	}

	public virtual void Main ()
	{
	}
}
