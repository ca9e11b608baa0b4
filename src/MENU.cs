/*
 * A Unity menu-button component whose inspector flags choose the role each instance plays: level
 * select, weapon or motor purchase, graphics quality, plants or props, control scheme, novice
 * mode, camera switching or quit. Start reads saved PlayerPrefs values and colors the button with
 * color_Over for the active or unlocked choice and color_Disable otherwise, and it also sets the
 * padlock and price markers. OnMouseUp runs on click. It writes the choice back to PlayerPrefs,
 * spends "MyScore" on purchases and greys the sibling buttons. Buttons share no fields and
 * coordinate only through PlayerPrefs keys such as "MyScore", "MotorBuy1" and "WeaponMarker".
 */
using UnityEngine;
using System; 
using System.Collections;

[Serializable]
public 		class 		MENU 						: MonoBehaviour
{
public bool 				isFreeVersion; 				// Free version, not full
public GameObject 			objFreeVersion; 			// Object shown in the free version

/// <summary>
/// ifNovice makes this button one of a novice-mode pair, and pNovice picks which one: true stores
/// 17 under "ifNovice" and false stores 9. Start treats any stored value other than 17 as the false
/// side, so a key that was never set (read as 0) highlights the pNovice-false button.
/// </summary>
public bool 				ifNovice;
public bool 				pNovice;

public bool 				ifMusic_on;
public bool 				ifMusic_off;

/// <summary>
/// A free-flight button. Start resets "FreeFLy" to 0, and a click sets it to 1 and loads scene
/// index 1.
/// </summary>
public bool 				ifFreeFLy;

/// <summary>
/// The camera buttons show one of camera1 to camera4 at a time: main menu shows camera1, options
/// camera2, upgrade camera3, and new game camera4, whose animation it also plays.
/// </summary>
public bool 				isNewGameButton;
public bool 				isOptionsButton;

public bool 				isQualityButtonFastest;
public bool 				isQualityButtonSimple;
public bool 				isQualityButtonGood;

public bool 				isEnablePlantsButton;
public bool 				isDisablePlantsButton;
public Terrain 				pterraine;
public GameObject 			PlantsObj;  				// Plants

public bool 				isEnablePropsButton;
public bool 				isDisablePropsButton;
public GameObject 			PropsObj;  					// Props

public bool 				isMainMenuButton;
public bool 				isQuitButton;
public bool 				isSaveButton;


/// <summary>
/// Control-scheme buttons store "isSelectTiltControll" as 1 for isJoystick, 2 for isGamePad and 0
/// for isAcceler. They work only once "StartHelp_Enabl" is above 1.
/// </summary>
public bool 				isSelectTiltControll;
public bool 				isJoystick;
public bool 				isAcceler;
public bool 				isGamePad;
/// <summary>
/// Stores "isSelectSimpleControll" as 1 when isSimple is set, otherwise 0. It is gated by
/// "StartHelp_Enabl" like the tilt buttons.
/// </summary>
public bool 				ifSelectSimpleControl;
public bool 				isSimple;

public bool 				ifUpgradeButton;

public Camera 				camera1;
public Camera 				camera2;
public Camera 				camera3;
public Camera 				camera4;

/// <summary>
/// With ifMotorSelect, pMotorSel 0, 1 or 2 picks the motor. Motor 0 is free, motor 1 costs 500 and
/// motor 2 costs 7500. pMotorBuy is an inspector value that the save button uses to pick which
/// pMotori object to show.
/// </summary>
public bool 				ifMotorSelect;

public int 					PMotorCurrent;
public int 					pMotorSel;
public int 					pMotorBuy;
public int 					pMotorBuy0;
public int 					pMotorBuy1;
public int 					pMotorBuy2;

/// <summary>
/// color_Over marks the selected or unlocked state and color_Disable everything else. The two
/// weapon colors tint the weapon preview objects, not this button.
/// </summary>
public Color 				color_Default 				= 	new Color( 0.9f, 0.5f, 0.5f, 1);
public Color 				color_Over 					= 	new Color( 0.9f, 0.5f, 0.5f, 1);
public Color 				color_Disable 				= 	new Color( 0.3f, 0.3f, 0.3f, 1);
public Color 				colorDisableWeapons 		= 	new Color( 0.9f, 0.5f, 0.5f, 1);
public Color 				colorEnableWeapons 			= 	new Color( 0.0f, 0.0f, 0.0f, 1);

public GameObject 			pMotori01;
public GameObject 			pMotori02;
public GameObject 			pMotori03;
public GameObject 			pMotori04;

public GameObject 			pWaepon_Marker;
public GameObject 			pWaepon_Pitard;

public AudioClip 			ClickSound;
public AudioClip 			BuySound;
public AudioClip 			ErrorSound;

/// <summary>
/// A cached copy of "MyScore". Purchase clicks re-read it, so spending done through another button
/// is seen.
/// </summary>
public int					pMyScore;
public GameObject 			ObjPadlock;
public GameObject 			ObjPrice;

public ParticleSystem 		pParticlePowerAuraFX;
public GameObject	 		PCopterObj;
/// <summary>
/// With ifSelect_Weapon, Select_Weapon 1 is the marker (price 500) and 2 is the pitard (price
/// 5000).
/// </summary>
public bool			 		ifSelect_Weapon;
public int				 	Select_Weapon;

/// <summary>
/// A nonzero value means the weapon is owned. Both values are loaded from "WeaponMarker" and
/// "WeaponPitard".
/// </summary>
private int					Weapon_Marker;
private int					Weapon_Pitard;

/// <summary>
/// These are sibling buttons in the same choice group. They are set to color_Disable when this one
/// is chosen, so they must be assigned for every role that recolors them.
/// </summary>
public GameObject 			obj_Other_Button;
public GameObject 			obj_Other_Button2;

/// <summary>
/// BtnslLevel is this button's level number. EnabledLevel holds the saved "EnabledLevels" count and
/// is loaded only in Start.
/// </summary>
public bool 				ifLevelSelect;
public int 					BtnslLevel;
private int					EnabledLevel;

public GameObject 			AFade;

			  /// <summary>
			  /// PlayerPrefs.GetInt returns 0 for a missing key, so on first run each block below
			  /// shows its 0 state.
			  /// </summary>
			  void 			Start()
	{
		if ( isFreeVersion)
		{
			objFreeVersion.SetActiveRecursively( false);
			renderer.material.color = color_Disable;
		}
		if (ifNovice)
		{
			if ( pNovice)
			{if( 17 == PlayerPrefs.GetInt("ifNovice")){
				renderer.material.color = color_Over;
			}else{
				renderer.material.color = color_Disable;
			}
			}else{
				if ( 17 == PlayerPrefs.GetInt("ifNovice")){
					renderer.material.color = color_Disable;
				}else{
					renderer.material.color = color_Over;
				}
			}
		}
		if( ifFreeFLy)
		{
			// The reset on every menu start means "FreeFLy" stays 1 only after a free-flight
			// click.
			PlayerPrefs.SetInt("FreeFLy", 0);
			ObjPadlock.active = false;
		}
		if( ifLevelSelect)
		{
			// Example: with "EnabledLevels" = 5, buttons 1 to 5 are unlocked and 6 or higher are
			// padlocked. Levels above 16 also need either weapon owned, so with "EnabledLevels" =
			// 20 and no weapon, button 17 stays padlocked.
			EnabledLevel =  PlayerPrefs.GetInt("EnabledLevels");
			Weapon_Marker =  PlayerPrefs.GetInt("WeaponMarker");
			Weapon_Pitard =  PlayerPrefs.GetInt("WeaponPitard");
			if( EnabledLevel >= BtnslLevel)
			{
				renderer.material.color = color_Over;
				ObjPadlock.active = false;
				if( BtnslLevel > 16)
				{
					if( (Weapon_Marker != 0) || (Weapon_Pitard != 0))
					{
						renderer.material.color = color_Over;
						ObjPadlock.active = false;
					}else
					{
						renderer.material.color = color_Disable;
						ObjPadlock.active = true;
					}
				}
			}else
			{
				renderer.material.color = color_Disable;
				ObjPadlock.active = true;
			}
		}
		// By default the marker preview is shown and the pitard is hidden. Weapon ownership is
		// also loaded here, so the weapon block below has it even when ifLevelSelect is off.
		if( pWaepon_Marker)
		{
			pWaepon_Marker.SetActiveRecursively(true);
			Weapon_Marker =  PlayerPrefs.GetInt("WeaponMarker");
		}
		if( pWaepon_Pitard)
		{
			pWaepon_Pitard.SetActiveRecursively(false);
			Weapon_Pitard =  PlayerPrefs.GetInt("WeaponPitard");
		}
		// Every button loads the score and the motor purchase flags, whatever its role.
		pMyScore =  PlayerPrefs.GetInt("MyScore");
		pMotorBuy0 =  PlayerPrefs.GetInt("MotorBuy0");
		pMotorBuy1 =  PlayerPrefs.GetInt("MotorBuy1");
		pMotorBuy2 =  PlayerPrefs.GetInt("MotorBuy2");

		// These four plant and prop checks form one else-if chain, so a button with more than one
		// flag gets only the first. A saved 1 hides PlantsObj and uses terrain lightmap index 1,
		// and 0 shows the plants with index 2. Only the enable-plants button applies this to the
		// scene at start.
		if( isEnablePlantsButton)
		{
			if( 1 == PlayerPrefs.GetInt("isEnablePlants"))
			{
				renderer.material.color = color_Over;
				pterraine.lightmapIndex = 1;
				PlantsObj.SetActiveRecursively(false);
			}else
			{
				renderer.material.color = color_Disable;
				pterraine.lightmapIndex = 2;
				PlantsObj.SetActiveRecursively(true);
			}
		}else
		if( isDisablePlantsButton)
		{
			if( 0 == PlayerPrefs.GetInt("isEnablePlants"))
			{
				renderer.material.color = color_Over;
			}else
			{
				renderer.material.color = color_Disable;
			}
		}
		else
		if( isEnablePropsButton)
		{
			if( 1 == PlayerPrefs.GetInt("isEnableProps"))
			{
				renderer.material.color = color_Over;
			}else
			{
				renderer.material.color = color_Disable;
			}
		}else
		if( isDisablePropsButton)
		{
			if( 0 == PlayerPrefs.GetInt("isEnableProps"))
			{
				renderer.material.color = color_Over;
			}else
			{
				renderer.material.color = color_Disable;
			}
		}
		// The button is greyed until "StartHelp_Enabl" is 2 or more, whatever scheme is saved.
		if( isSelectTiltControll)
		{
			if( 1 < PlayerPrefs.GetInt("StartHelp_Enabl"))
			{
				if( isJoystick)
				{
					if( 1 == PlayerPrefs.GetInt("isSelectTiltControll"))
					{
						renderer.material.color = color_Over;
					}else
					{
						renderer.material.color = color_Disable;
					}
				}else
				if( isGamePad)
				{
					if( 2 == PlayerPrefs.GetInt("isSelectTiltControll"))
					{
						renderer.material.color = color_Over;
					}else
					{
						renderer.material.color = color_Disable;
					}
				}else
				if( isAcceler)
				{
					if( 0 == PlayerPrefs.GetInt("isSelectTiltControll"))
					{
						renderer.material.color = color_Over;
					}else
					{
						renderer.material.color = color_Disable;
					}
				}
			}else
			{
				renderer.material.color = color_Disable;
			}
		}
		if( ifSelectSimpleControl)
		{
			if( 1 < PlayerPrefs.GetInt("StartHelp_Enabl"))
			{
				if( isSimple)
				{
					if( 1 == PlayerPrefs.GetInt("isSelectSimpleControll"))
					{
						renderer.material.color = color_Over;
					}else
					{
						renderer.material.color = color_Disable;
					}
				}else
				{
					if( 0 == PlayerPrefs.GetInt("isSelectSimpleControll"))
					{
						renderer.material.color = color_Over;
					}else
					{
						renderer.material.color = color_Disable;
					}
				}
			}else
			{
				renderer.material.color = color_Disable;
			}
		}
		// "QualityImg" values 1, 2 and 3 match the Fastest, Simple and Good buttons. An unset 0
		// leaves all three greyed.
		if( isQualityButtonFastest)
		{
			if( 1 == PlayerPrefs.GetInt("QualityImg"))
			{
				renderer.material.color = color_Over;
			}else
			{
				renderer.material.color = color_Disable;
			}
		}
		if( isQualityButtonSimple)
		{
			if( 2 == PlayerPrefs.GetInt("QualityImg"))
			{
				renderer.material.color = color_Over;
			}else
			{
				renderer.material.color = color_Disable;
			}
		}
		if( isQualityButtonGood)
		{
			if( 3 == PlayerPrefs.GetInt("QualityImg"))
			{
				renderer.material.color = color_Over;
			}else
			{
				renderer.material.color = color_Disable;
			}
		}
		// An unowned weapon shows its price, and shows the padlock only when the score is below
		// that price. Example: with a score of 450 the marker button shows padlock and price, and
		// with 600 it shows the price alone.
		if( ifSelect_Weapon)
		{
			if( 1 == Select_Weapon)
			{
				if( 0 == Weapon_Marker)
				{
					pWaepon_Marker.renderer.material.color = colorDisableWeapons;
					if( 500 > pMyScore)
					{
						renderer.material.color = color_Disable;
						ObjPadlock.active = true;
						ObjPrice.active = true;
					}else
					{
						renderer.material.color = color_Disable;
						ObjPadlock.active = false;
						ObjPrice.active = true;
					}
				}else
				{
							ObjPadlock.active = false;
					ObjPrice.active = false;
					renderer.material.color = color_Over;
					pWaepon_Marker.renderer.material.color = colorEnableWeapons;
				}
			}else
			if( 2 == Select_Weapon)
			{
				if( 0 == Weapon_Pitard)
				{
					pWaepon_Pitard.renderer.material.color = colorDisableWeapons;
					if( 5000 > pMyScore)
					{
						renderer.material.color = color_Disable;
						ObjPadlock.active = true;
						ObjPrice.active = true;
					}else
					{
						renderer.material.color = color_Disable;
						ObjPadlock.active = false;
						ObjPrice.active = true;
					}
				}else
				{
							ObjPadlock.active = false;
					ObjPrice.active = false;
					renderer.material.color = color_Over;
					pWaepon_Pitard.renderer.material.color = colorEnableWeapons;
				}
			}
		}
		// Each motor button is highlighted, and shows its pMotori object, only when
		// "MotorSelectCurrent" equals pMotorSel (0 by default). An owned motor that is not current
		// shows neither padlock nor price. For motor 0 the markers are left untouched. Each
		// pMotori reference is null-checked because any of them may be unassigned.
		if( ifMotorSelect)
		{
			if( 0 == pMotorSel)
			{
				if( 0 == PlayerPrefs.GetInt("MotorSelectCurrent"))
				{
					renderer.material.color = color_Over;
					if( pMotori01)	pMotori01.active = true;
					if( pMotori02)	pMotori02.active = false;
					if( pMotori03)	pMotori03.active = false;
					if( pMotori04)	pMotori04.active = false;
				}
				else
				{
					renderer.material.color = color_Disable;
				}
			}
			if( 1 == pMotorSel)
			{
				if( 1 == PlayerPrefs.GetInt("MotorSelectCurrent"))
				{
					renderer.material.color = color_Over;
					if( pMotori01)	pMotori01.active = false;
					if( pMotori02)	pMotori02.active = true;
					if( pMotori03)	pMotori03.active = false;
					if( pMotori04)	pMotori04.active = false;
					ObjPadlock.active = false;
					ObjPrice.active = false;
				}else
				{
					if( 0 == PlayerPrefs.GetInt("MotorBuy1"))
					{
						renderer.material.color = color_Disable;
						if( pMyScore >= 500)
						{
							ObjPadlock.active = false;
							ObjPrice.active = true;
						}
						else
						{
							ObjPadlock.active = true;
							ObjPrice.active = true;
						}
					}else
					{
						ObjPadlock.active = false;
						ObjPrice.active = false;
						renderer.material.color = color_Disable;
					}
				}
			}
			if( 2 == pMotorSel)
			{
				if( 2 == PlayerPrefs.GetInt("MotorSelectCurrent"))
				{
					renderer.material.color = color_Over;
					if( pMotori01)	pMotori01.active = false;
					if( pMotori02)	pMotori02.active = false;
					if( pMotori03)	pMotori03.active = true;
					if( pMotori04)	pMotori04.active = false;
					ObjPadlock.active = false;
					ObjPrice.active = false;
				}else
				{
					if( 0 == PlayerPrefs.GetInt("MotorBuy2"))
					{
						renderer.material.color = color_Disable;
						if( pMyScore >= 7500)
						{
							ObjPadlock.active = false;
							ObjPrice.active = true;
						}
						else
						{
							ObjPadlock.active = true;
							ObjPrice.active = true;
						}
					}else
					{
						ObjPadlock.active = false;
						ObjPrice.active = false;
						renderer.material.color = color_Disable;
					}
				}
			}
		}
	}

	void		OnMouseEnter()
	{ 
	}

	void 		OnMouseExit()
	{
	}

	void 		FadeEffect( int	effect)
	{ 
	}
	/// <summary>
	/// Runs as a coroutine. The 0.25 s wait lets the click sound and press animation play before
	/// the action. The free version shows its notice for 5 s and ends the click there.
	/// </summary>
	IEnumerator OnMouseUp ()
	{
		// Click_Sound
		audio.PlayOneShot( ClickSound, 1);
		// Plays the default clip of this button's Animation component.
		animation.Play();
		yield return new WaitForSeconds(0.25f);
		if( isFreeVersion)
		{
			objFreeVersion.SetActiveRecursively( true);
			audio.PlayOneShot( ErrorSound, 1);
			yield return new WaitForSeconds(5);
			objFreeVersion.SetActiveRecursively( false);
			yield break;
		}
		// Both sides of the pair highlight this button and grey the other; they differ only in the
		// stored value.
		if( ifNovice)
		{
			if( pNovice)
				{ PlayerPrefs.SetInt("ifNovice", 17); 	renderer.material.color = color_Over; obj_Other_Button.renderer.material.color = color_Disable; }
			else
				{ PlayerPrefs.SetInt("ifNovice", 9); 	renderer.material.color = color_Over; obj_Other_Button.renderer.material.color = color_Disable; }
		}
		if( ifFreeFLy)
		{renderer.material.color = color_Over; 
			PlayerPrefs.SetInt("FreeFLy", 1);
			Application.LoadLevel(1);
		}
		// Weapon ownership is re-read because a weapon purchase made in this menu updates
		// PlayerPrefs but not this button's fields. The chosen level is saved under
		// "CurrentSelectLevel" before AutoFade is asked to load scene 1 with black.
		if( ifLevelSelect)
		{
			Weapon_Marker =  PlayerPrefs.GetInt("WeaponMarker");
			Weapon_Pitard =  PlayerPrefs.GetInt("WeaponPitard");
			if( EnabledLevel >= BtnslLevel)
			{
				if( BtnslLevel > 16 )
				{
					if( (Weapon_Marker != 0) || (Weapon_Pitard != 0))
					{
						PlayerPrefs.SetInt("CurrentSelectLevel", BtnslLevel);
						
						// Only levels up to 16 skip the weapon check below.
						AutoFade.LoadLevel(1, 1, 1, Color.black);
					}else
					{
						audio.PlayOneShot( ErrorSound, 1);
					}
				}else
				{
					PlayerPrefs.SetInt("CurrentSelectLevel", BtnslLevel);
					
					AutoFade.LoadLevel(1, 1, 1, Color.black);
				}
			}else
			{
				audio.PlayOneShot( ErrorSound, 1);
			}
		}
		// Example purchase: a score of 700 buying the marker saves 200, then sends "AplyGuiScore"
		// to the object named "Load_Options" so its display updates. Ownership is saved as 1. With
		// too little score, only the padlock and an error sound are shown, and ObjPrice keeps its
		// state.
		if( ifSelect_Weapon)
		{
			pMyScore =  PlayerPrefs.GetInt("MyScore");
			if( 1 == Select_Weapon)
			{
				// Both previews are toggled so that only the clicked weapon's preview is visible.
				pWaepon_Marker.SetActiveRecursively(true);
				pWaepon_Pitard.SetActiveRecursively(false);
				if( 0 == Weapon_Marker)
				{
					pWaepon_Marker.renderer.material.color = colorDisableWeapons;
					if( 500 > pMyScore)
					{
						renderer.material.color = color_Disable;
						ObjPadlock.active = true;
						audio.PlayOneShot( ErrorSound, 1);
					}else if( 500 <= pMyScore)
					{
						renderer.material.color = color_Over;
						ObjPadlock.active = false;
						ObjPrice.active = false;
						
						pMyScore = pMyScore - 500;
						PlayerPrefs.SetInt("MyScore", pMyScore);
						GameObject.Find("Load_Options").BroadcastMessage( "AplyGuiScore", pMyScore);
						audio.PlayOneShot( BuySound, 1);
						
						Weapon_Marker = 1;
						PlayerPrefs.SetInt("WeaponMarker", 1);
						pWaepon_Marker.renderer.material.color = colorEnableWeapons;
						pParticlePowerAuraFX.Play();
						PCopterObj.animation.Play();
					}
				}else
				{
					// An owned weapon only replays the selection effects, with no charge.
					pWaepon_Marker.renderer.material.color = colorEnableWeapons;
					pParticlePowerAuraFX.Play();
					PCopterObj.animation.Play();
				}
			}else
			if( 2 == Select_Weapon)
			{
				pWaepon_Marker.SetActiveRecursively(false);
				pWaepon_Pitard.SetActiveRecursively(true);
				if( 0 == Weapon_Pitard)
				{
					pWaepon_Pitard.renderer.material.color = colorDisableWeapons;
					if( 5000 > pMyScore)
					{
						renderer.material.color = color_Disable;
						ObjPadlock.active = true;
						audio.PlayOneShot( ErrorSound, 1);
					}else if( 5000 <= pMyScore)
					{
						renderer.material.color = color_Over;
						ObjPadlock.active = false;
						ObjPrice.active = false;
						
						pMyScore = pMyScore - 5000;
						PlayerPrefs.SetInt("MyScore", pMyScore);
						GameObject.Find("Load_Options").BroadcastMessage( "AplyGuiScore", pMyScore);
						audio.PlayOneShot( BuySound, 1);
						
						Weapon_Pitard = 1;
						PlayerPrefs.SetInt("WeaponPitard", 1);
						pWaepon_Pitard.renderer.material.color = colorEnableWeapons;
						pParticlePowerAuraFX.Play();
						PCopterObj.animation.Play();
					}
				}else
				{
					pWaepon_Pitard.renderer.material.color = colorEnableWeapons;
					pParticlePowerAuraFX.Play();
					PCopterObj.animation.Play();
				}
			}
		}
		// Motor 0 responds only when "MotorBuy0" is 1; otherwise clicking it does nothing here.
		if( ifMotorSelect)
		{
			pMyScore =  PlayerPrefs.GetInt("MyScore");
			if( 0 == pMotorSel)
			{
				if( 1 == PlayerPrefs.GetInt("MotorBuy0"))
				{
					renderer.material.color = color_Over;
					obj_Other_Button.renderer.material.color = color_Disable;
					obj_Other_Button2.renderer.material.color = color_Disable;
					
					if( pMotori01)	pMotori01.active = true;
					if( pMotori02)	pMotori02.active = false;
					if( pMotori03)	pMotori03.active = false;
					if( pMotori04)	pMotori04.active = false;
					pParticlePowerAuraFX.Play();
					PCopterObj.animation.Play();
					
					PlayerPrefs.SetInt("MotorSelectCurrent", 0);
				}
			}else
			if( 1 == pMotorSel)
			{
				if( 1 == PlayerPrefs.GetInt("MotorBuy1"))
				{
					renderer.material.color = color_Over;
					obj_Other_Button.renderer.material.color = color_Disable;
					obj_Other_Button2.renderer.material.color = color_Disable;
					
					if( pMotori01)	pMotori01.active = false;
					if( pMotori02)	pMotori02.active = true;
					if( pMotori03)	pMotori03.active = false;
					if( pMotori04)	pMotori04.active = false;
					pParticlePowerAuraFX.Play();
					PCopterObj.animation.Play();
					
					PlayerPrefs.SetInt("MotorSelectCurrent", 1);
				}else
				if( pMyScore >= 500)
				{
					pMyScore = pMyScore - 500;
					PlayerPrefs.SetInt("MyScore", pMyScore);
					GameObject.Find("Load_Options").BroadcastMessage( "AplyGuiScore", pMyScore);
					renderer.material.color = color_Over;
					obj_Other_Button.renderer.material.color = color_Disable;
					obj_Other_Button2.renderer.material.color = color_Disable;
					PlayerPrefs.SetInt("MotorSelectCurrent", 1);
					
					PlayerPrefs.SetInt("MotorBuy1", 1);
					audio.PlayOneShot( BuySound, 1);
					
					ObjPrice.active = false;
					
					if( pMotori01)	pMotori01.active = false;
					if( pMotori02)	pMotori02.active = true;
					if( pMotori03)	pMotori03.active = false;
					if( pMotori04)	pMotori04.active = false;
					pParticlePowerAuraFX.Play();
					PCopterObj.animation.Play();
				}else
				{
					ObjPadlock.active = true;
					renderer.material.color = color_Disable;
					audio.PlayOneShot( ErrorSound, 1);
				}
			}else
			if( 2 == pMotorSel)
			{
				if( 1 == PlayerPrefs.GetInt("MotorBuy2"))
				{
					renderer.material.color = color_Over;
					obj_Other_Button.renderer.material.color = color_Disable;
					obj_Other_Button2.renderer.material.color = color_Disable;
					
					if( pMotori01)	pMotori01.active = false;
					if( pMotori02)	pMotori02.active = false;
					if( pMotori03)	pMotori03.active = true;
					if( pMotori04)	pMotori04.active = false;
					pParticlePowerAuraFX.Play();
					PCopterObj.animation.Play();
					
					PlayerPrefs.SetInt("MotorSelectCurrent", 2);
				}else
				if( pMyScore >= 7500)
				{
					pMyScore = pMyScore - 7500;
					PlayerPrefs.SetInt("MyScore", pMyScore);
					GameObject.Find("Load_Options").BroadcastMessage( "AplyGuiScore", pMyScore);
					renderer.material.color = color_Over;
					obj_Other_Button.renderer.material.color = color_Disable;
					obj_Other_Button2.renderer.material.color = color_Disable;
					PlayerPrefs.SetInt("MotorSelectCurrent", 2);
					
					PlayerPrefs.SetInt("MotorBuy2", 1);
					audio.PlayOneShot( BuySound, 1);
					
					ObjPrice.active = false;
					
					if( pMotori01)	pMotori01.active = false;
					if( pMotori02)	pMotori02.active = false;
					if( pMotori03)	pMotori03.active = true;
					if( pMotori04)	pMotori04.active = false;
					pParticlePowerAuraFX.Play();
					PCopterObj.animation.Play();
				}else
				{
					ObjPadlock.active = true;
					renderer.material.color = color_Disable;
					audio.PlayOneShot( ErrorSound, 1);
				}
			}
		}
		// From here on is one else-if chain. Only the first flag that is set among quit, upgrade,
		// the three quality flags, new game, options, main menu, plants, props, tilt control and
		// simple control takes effect.
		if( isQuitButton)
		{
			Application.Quit();
		}else
		if (ifUpgradeButton)
		{
			camera1.enabled = false;
			camera2.enabled = false;
			camera3.enabled = true;
			camera4.enabled = false;
		}
		else if (isQualityButtonFastest)
		{
			// The saved 1 to 3 in "QualityImg" is used by Start in this class only for coloring;
			// it does not apply the quality level.
			QualitySettings.currentLevel = QualityLevel.Fastest;
			renderer.material.color = color_Over;
			obj_Other_Button.renderer.material.color = color_Disable;
			obj_Other_Button2.renderer.material.color = color_Disable;
			PlayerPrefs.SetInt("QualityImg", 1);
		}
		else if (isQualityButtonSimple)
		{
			QualitySettings.currentLevel = QualityLevel.Simple;
			renderer.material.color = color_Over;
			obj_Other_Button.renderer.material.color = color_Disable;
			obj_Other_Button2.renderer.material.color = color_Disable;
			PlayerPrefs.SetInt("QualityImg", 2);
		}
		else if (isQualityButtonGood)
		{
			QualitySettings.currentLevel = QualityLevel.Good;
			renderer.material.color = color_Over;
			obj_Other_Button.renderer.material.color = color_Disable;
			obj_Other_Button2.renderer.material.color = color_Disable;
			PlayerPrefs.SetInt("QualityImg", 3);
		}
		else if (isNewGameButton)
		{
			camera1.enabled = false;
			camera2.enabled = false;
			camera3.enabled = false;
			camera4.enabled = true;
			camera4.gameObject.animation.Play();
		}
		else if (isOptionsButton)
		{
			camera1.enabled = false;
			camera2.enabled = true;
			camera3.enabled = false;
			camera4.enabled = false;
		}
		else if (isMainMenuButton)
		{
			camera1.enabled = true;
			camera2.enabled = false;
			camera3.enabled = false;
			camera4.enabled = false;
		}
		else if (isEnablePlantsButton)
		{
			// This mirrors Start: saving 1 hides the plants and uses lightmap index 1. The disable
			// button below does the reverse with 0 and index 2.
			PlayerPrefs.SetInt("isEnablePlants", 1);
			renderer.material.color = color_Over;
			obj_Other_Button.renderer.material.color = color_Disable;
			PlantsObj.SetActiveRecursively(false);
			pterraine.lightmapIndex = 1;
		}
		else if (isDisablePlantsButton)
		{
			PlayerPrefs.SetInt("isEnablePlants", 0);
			renderer.material.color = color_Over;
			obj_Other_Button.renderer.material.color = color_Disable;
			PlantsObj.SetActiveRecursively(true);
			pterraine.lightmapIndex = 2;
		}
		else if (isEnablePropsButton)
		{
			PlayerPrefs.SetInt("isEnableProps", 1);
			renderer.material.color = color_Over;
			obj_Other_Button.renderer.material.color = color_Disable;
			PropsObj.SetActiveRecursively(false);
		}
		else if (isDisablePropsButton)
		{
			PlayerPrefs.SetInt("isEnableProps", 0);
			renderer.material.color = color_Over;
			obj_Other_Button.renderer.material.color = color_Disable;
			PropsObj.SetActiveRecursively(true);
		}
		else if( isSelectTiltControll)
		{
			// isJoystick is checked on its own, while isGamePad and isAcceler form an else-if
			// pair. The error sound plays while "StartHelp_Enabl" is 1 or less.
			if( 1 < PlayerPrefs.GetInt("StartHelp_Enabl"))
			{
				if( isJoystick)
				{
					PlayerPrefs.SetInt("isSelectTiltControll", 1);
					renderer.material.color = color_Over;
					obj_Other_Button.renderer.material.color = color_Disable;
					obj_Other_Button2.renderer.material.color = color_Disable;
				}
				if( isGamePad)
				{
					PlayerPrefs.SetInt("isSelectTiltControll", 2);
					renderer.material.color = color_Over;
					obj_Other_Button.renderer.material.color = color_Disable;
					obj_Other_Button2.renderer.material.color = color_Disable;
				}else
				if( isAcceler)
				{
					PlayerPrefs.SetInt("isSelectTiltControll", 0);
					renderer.material.color = color_Over;
					obj_Other_Button.renderer.material.color = color_Disable;
					obj_Other_Button2.renderer.material.color = color_Disable;
				}
			}else
			{
				audio.PlayOneShot( ErrorSound, 1);
			}
		}
		else if( ifSelectSimpleControl)
		{
			if( 1 < PlayerPrefs.GetInt("StartHelp_Enabl"))
			{
				if( isSimple)
				{
					PlayerPrefs.SetInt("isSelectSimpleControll", 1);
					renderer.material.color = color_Over;
					obj_Other_Button.renderer.material.color = color_Disable;
				}else
				{
					PlayerPrefs.SetInt("isSelectSimpleControll", 0);
					renderer.material.color = color_Over;
					obj_Other_Button.renderer.material.color = color_Disable;
				}
			}else
			{
				audio.PlayOneShot( ErrorSound, 1);
			}
		}

		// The save button sits outside the chain, so it runs in addition to any flag above. It
		// shows the motor picked by the inspector's pMotorBuy, and values outside 0 to 2 change
		// nothing.
		if (isSaveButton)
		{
			if( 0 == pMotorBuy)
			{
				if( pMotori01)	pMotori01.active = true;
				if( pMotori02)	pMotori02.active = false;
				if( pMotori03)	pMotori03.active = false;
				if( pMotori04)	pMotori04.active = false;
			}
			else
			if( 1 == pMotorBuy)
			{
				if( pMotori01)	pMotori01.active = false;
				if( pMotori02)	pMotori02.active = true;
				if( pMotori03)	pMotori03.active = false;
				if( pMotori04)	pMotori04.active = false;
			}
			else
			if( 2 == pMotorBuy)
			{
				if( pMotori01)	pMotori01.active = false;
				if( pMotori02)	pMotori02.active = false;
				if( pMotori03)	pMotori03.active = true;
				if( pMotori04)	pMotori04.active = false;
			}
		}

	}

	void 		Main()
	{
	}
}
