/*
 * Acts as one touch button whose role is set by the inspector flags on each instance. Update reads
 * "Fire1", "CamChange" and "Pause" input, fires on touches held still over the button, and runs
 * the flagged actions on the first frame of a touch. Taps and "CamChange" cycle a view index from
 * 0 to 3 through WeaponImgSelect. That method swaps the button texture, enables a camera, sends
 * the index to objDrone and is paired with saving the index under "CmaView", which Start reads
 * back. Paused and Played swap this button for the play or pause button object and set
 * Time.timeScale to 0 or 1.
 */
using System;
using UnityEngine;

[Serializable]
public class btn_GUI_onTouch : MonoBehaviour
{
	public bool isFreeVersion;
	/// <summary>
	/// Marks the pause button: Start hides objPlayButton, and either the "Pause" input or a tap
	/// calls Paused.
	/// </summary>
	public bool ifPause;
	
	public AudioClip PauseSound;
	
	public bool ifPlay;
	
	public bool isCancelMissionButton;
	public bool isNextButton;
	/// <summary>
	/// Power button: a tap flips ifPower and sends ChangeActive with the new value to objDrone,
	/// swapping between the on and off textures.
	/// </summary>
	public bool isPowerButton;
	
	public Texture2D PowerButtonOn;
	
	public Texture2D PowerButtonOff;
	
	public bool isNewGameButton;
	public bool isOptionsButton;
	public bool isContinButton;
	public bool isOptButton;
	public bool isQualityButtonFastest;
	public bool isQualityButtonFast;
	public bool isQualityButtonSimple;
	public bool isQualityButtonGood;
	public bool isQualityButtonBeautiful;
	public bool isQualityButtonFantastic;
	public bool isMainMenuButton;
	public bool isQuitButton;
	public bool isGoogleButton;
	public bool isFaceBoookButton;
	public bool isTwitterButton;
	public bool isExtrasButton;
	public bool isCreateButton;
	/// <summary>
	/// Fire button: fires every frame while "Fire1" is held or a finger rests still on the button.
	/// </summary>
	public bool isFire;
	/// <summary>
	/// A tap flips the pitch of the object named "0Main Camera" between 90 and 0 degrees.
	/// </summary>
	public bool isCamChange;
	public bool isButtonWeaponChange;
	private int pWeaponChange;
	
	public Texture2D Weapon_01;
	
	public Texture2D Weapon_02;
	
	public Texture2D Weapon_03;
	
	public Texture2D Weapon_04;
	
	public GameObject Position_Weapon_01;
	
	public GameObject Position_Weapon_02;
	
	public GameObject Position_Weapon_03;
	
	public GameObject Position_Weapon_04;
	
	public Texture2D isFireClick;
	
	public Texture2D ContinClick;
	
	public Texture2D MainMenuOKClick;
	
	public Texture2D OptionsClick;
	
	public Texture2D OptClick;
	
	public Texture2D ExtClick;
	
	public Texture2D NGClick;
	
	public Texture2D CreateClick;
	
	public Texture2D SiteClick;
	
	public Texture2D QuitClick;
	
	public AudioClip mouseDown;
	private bool pFire;
	/// <summary>
	/// True while the camera-change button has set the main camera's pitch to 90 degrees.
	/// </summary>
	private bool pTriggerChangeCam;
	
	/// <summary>
	/// Current power state, read by Start to pick the initial ChangeActive message and texture.
	/// </summary>
	public bool ifPower;
	
	public Camera cam_master;
	
	public Camera cam_weapon;
	
	public Camera cam_external;
	/// <summary>
	/// Distance from objDrone to the external camera, recomputed each frame in Update.
	/// </summary>
	private float distance;
	
	/// <summary>
	/// Sets ifPower to true by default, so a power button starts in the on state unless the
	/// instance says otherwise.
	/// </summary>
	public btn_GUI_onTouch()
	{
		ifPower = true;
	}
	
	public virtual void  Start()
	{
		if (ifPause)
		{
			objPlayButton.SetActiveRecursively(false);
			if (Input.touchCount > 0)
			{
				this.Paused();
			}
		}
		if (isButtonWeaponChange)
		{
			// GetInt returns 0 when the key has never been saved, so the first run starts at view
			// 0.
			pTempWeapon = PlayerPrefs.GetInt("CmaView");
			WeaponImgSelect(pTempWeapon);
		}
		if (isPowerButton)
		{
			if (ifPower)
			{
				GameObject.Find("PLAYER").BroadcastMessage("ChangeActive", true);
				guiTexture.texture = PowerButtonOn;
			}
			else
			{
				GameObject.Find("PLAYER").BroadcastMessage("ChangeActive", false);
				guiTexture.texture = PowerButtonOff;
			}
		}
	}
	
	/// <summary>
	/// Index 0 and 1 show the weapon camera, 2 the master camera, and 3 the external camera, which
	/// is then moved near the drone. Any other index changes no texture or camera but still
	/// notifies the drone with the previous pTempWeapon. Each camera is null-checked, so unassigned
	/// cameras are skipped.
	/// </summary>
	public virtual void  WeaponImgSelect( int index  )
	{
		if (index == 0)
		{
			pTempWeapon = index;
			guiTexture.texture = Weapon_01;
			if (cam_master)
			{
				cam_master.camera.active = false;
			}
			if (cam_weapon)
			{
				cam_weapon.camera.active = true;
			}
			if (cam_external)
			{
				cam_external.camera.active = false;
			}
		}
		if (index == 1)
		{
			pTempWeapon = index;
			guiTexture.texture = Weapon_02;
			if (cam_master)
			{
				cam_master.camera.active = false;
			}
			if (cam_weapon)
			{
				cam_weapon.camera.active = true;
			}
			if (cam_external)
			{
				cam_external.camera.active = false;
			}
		}
		if (index == 2)
		{
			pTempWeapon = index;
			guiTexture.texture = Weapon_03;
			if (cam_external)
			{
				cam_external.camera.active = false;
			}
			if (cam_master)
			{
				cam_master.camera.active = true;
			}
			if (cam_weapon)
			{
				cam_weapon.camera.active = false;
			}
			if (cam_external)
			{
				cam_external.camera.active = false;
			}
		}
		if (index == 3)
		{
			pTempWeapon = index;
			guiTexture.texture = Weapon_04;
			if (cam_master)
			{
				cam_master.camera.active = false;
			}
			if (cam_weapon)
			{
				cam_weapon.camera.active = false;
			}
			if (cam_external)
			{
				cam_external.camera.active = true;
			}
			// Places the external camera next to the drone as soon as it becomes the active view.
			this.CamMagnitude();
		}
		// The drone message, button animation and click sound run on every call, including the one
		// from Start.
		if (objDrone)
		{
			objDrone.BroadcastMessage("SelectWeapon", pTempWeapon);
			this.animation.Play();
			this.audio.clip = mouseDown;
			AudioSource.PlayClipAtPoint(mouseDown, objDrone.transform.position);
			objDrone.BroadcastMessage("ApplyCameraFX2");
		}
	}
	
	/// <summary>
	/// Moves cam_external onto the drone, then offsets it sideways and upward by random whole
	/// units, so Update can keep it following the drone.
	/// </summary>
	public virtual void  CamMagnitude()
	{
		// Without an external camera there is nothing to place, and the offset steps are skipped.
		if (cam_external)
		{
			// Without objDrone the offsets are added to the camera's current position instead.
			if (objDrone)
			{
				cam_external.transform.position = objDrone.transform.position;
			}
		}
		else
		{
			return;
		}
		// Random.Range with int arguments excludes the maximum, so this gives 1 or 2: side 1
		// shifts right and side 2 shifts left. Each offset below is also 1 or 2 units. For
		// example, a drone at (10, 0, 5) with side 1, an x offset of 2 and a y offset of 1 puts
		// the camera at (12, 1, 5).
		int  side  =  UnityEngine.Random.Range(1, 3);
		if (side == 1)
		{
			Vector3  position  =  cam_external.transform.position;
			position.x += UnityEngine.Random.Range(1, 3);
			cam_external.transform.position = position;
		}
		else
		{
			if (side == 2)
			{
				Vector3  position  =  cam_external.transform.position;
				position.x -= UnityEngine.Random.Range(1, 3);
				cam_external.transform.position = position;
			}
		}
		Vector3  raised  =  cam_external.transform.position;
		raised.y += UnityEngine.Random.Range(1, 3);
		cam_external.transform.position = raised;
	}
	
	public virtual void  Update()
	{
		if (cam_external)
		{
			if (objDrone)
			{
				distance = Vector3.Distance(objDrone.transform.position, cam_external.transform.position);
				// Zooms in as the drone gets farther away: 13 units gives 55 - 10 = 45 degrees,
				// and 52 units gives 15 degrees.
				cam_external.fieldOfView = 55 - distance / 1.3f;
				// The limit is redrawn each frame as 55 to 59, because Range(5, 10) yields 5 to 9.
				// Past it the camera jumps back beside the drone.
				if (!(distance <= 50 + UnityEngine.Random.Range(5, 10)))
				{
					this.CamMagnitude();
				}
			}
		}
		if (isFire)
		{
			if (Input.GetButton("Fire1"))
			{
				objDrone.BroadcastMessage("Fire");
			}
		}
		if (isButtonWeaponChange)
		{
			if (Input.GetButtonDown("CamChange"))
			{
				// Cycles the view index 0, 1, 2, 3, 0. The tap handler below uses the same wrap.
				if (pTempWeapon < 3)
				{
					pTempWeapon++;
				}
				else
				{
					pTempWeapon = 0;
				}
				this.WeaponImgSelect(pTempWeapon);
				// Saved so that Start restores the same view next time.
				PlayerPrefs.SetInt("CmaView", pTempWeapon);
			}
		}
		if (ifPause)
		{
			if (Input.GetButtonDown("Pause"))
			{
				this.Paused();
			}
		}
		if (ifPlay)
		{
			if (Input.GetButtonDown("Pause"))
			{
				this.Played();
			}
		}
		if (Input.touchCount > 0)
		{
			foreach (Touch touch in Input.touches) {
				// Stationary repeats on every frame a finger rests without moving, so holding the
				// button keeps firing. A finger that slides over the button does not fire.
				if (touch.phase == TouchPhase.Stationary)
				{
					if (guiTexture.HitTest(touch.position))
					{
						if (isFire)
						{
							this.audio.clip = mouseDown;
							this.audio.Play();
							objDrone.BroadcastMessage("Fire");
						}
					}
				}
				// Began occurs once per touch, so each tap triggers its actions a single time.
				if (touch.phase == TouchPhase.Began)
				{
					// Compares the touch's screen position with this GUITexture's on-screen
					// rectangle.
					if (guiTexture.HitTest(touch.position))
					{
						if (isFreeVersion)
						{
							this.audio.clip = mouseDown;
							AudioSource.PlayClipAtPoint(mouseDown, transform.position);
							Application.OpenURL("https://apps.example/details?id=com.example.game");
						}
						// Paused deactivates this object, but the remaining checks in this pass
						// still run on the same instance.
						if (ifPause)
						{
							this.Paused();
						}
						if (ifPlay)
						{
							this.Played();
						}
						if (isButtonWeaponChange)
						{
							if (pTempWeapon < 3)
							{
								pTempWeapon++;
							}
							else
							{
								pTempWeapon = 0;
							}
							this.WeaponImgSelect(pTempWeapon);
							PlayerPrefs.SetInt("CmaView", pTempWeapon);
						}
						if (isCamChange)
						{
							pTriggerChangeCam = !pTriggerChangeCam;
							// The camera is looked up by name on every tap rather than cached.
							GameObject  mainCamera  =  GameObject.Find("0Main Camera");
							if (pTriggerChangeCam)
							{
								Vector3  angles  =  mainCamera.transform.localEulerAngles;
								angles.x = 90;
								mainCamera.transform.localEulerAngles = angles;
							}
							else
							{
								Vector3  angles  =  mainCamera.transform.localEulerAngles;
								angles.x = 0;
								mainCamera.transform.localEulerAngles = angles;
							}
							this.audio.clip = mouseDown;
							AudioSource.PlayClipAtPoint(mouseDown, GameObject.Find("Weapons").transform.position);
						}
						if (isPowerButton)
						{
							// Unlike Start, which targets the object named "PLAYER", the toggle
							// messages objDrone.
							ifPower = !ifPower;
							if (ifPower)
							{
								objDrone.BroadcastMessage("ChangeActive", true);
								guiTexture.texture = PowerButtonOn;
							}
							else
							{
								objDrone.BroadcastMessage("ChangeActive", false);
								guiTexture.texture = PowerButtonOff;
							}
							AudioSource.PlayClipAtPoint(mouseDown, GameObject.Find("Weapons").transform.position);
						}
						if (isCancelMissionButton)
						{
						}
						if (isNextButton)
						{
							objDrone.BroadcastMessage("ExitMission");
						}
						// Only one of these navigation, quality or link actions runs per tap; the
						// first set flag in this chain wins.
						if (isMainMenuButton)
						{
							this.audio.clip = mouseDown;
							this.audio.Play();
							// Loads a scene by its build index, ending this scene and the flag
							// checks along with it.
							Application.LoadLevel(0);
						}
						else
						{
							if (isContinButton)
							{
								this.audio.clip = mouseDown;
								this.audio.Play();
								guiTexture.texture = ContinClick;
								Application.LoadLevel(7);
							}
							else
							{
								if (isOptionsButton)
								{
									this.audio.clip = mouseDown;
									this.audio.Play();
									guiTexture.texture = OptionsClick;
									Application.LoadLevel(2);
								}
								else
								{
									if (isOptButton)
									{
										this.audio.clip = mouseDown;
										this.audio.Play();
										Application.LoadLevel(3);
									}
									else
									{
										if (isExtrasButton)
										{
											this.audio.clip = mouseDown;
											this.audio.Play();
											guiTexture.texture = ExtClick;
											Application.LoadLevel(4);
										}
										else
										{
											if (isNewGameButton)
											{
												this.audio.clip = mouseDown;
												this.audio.Play();
												guiTexture.texture = NGClick;
												Application.LoadLevel(5);
											}
											else
											{
												if (isCreateButton)
												{
													this.audio.clip = mouseDown;
													this.audio.Play();
													Application.LoadLevel(6);
												}
												else
												{
													if (isQualityButtonFastest)
													{
														this.audio.clip = mouseDown;
														this.audio.Play();
														// Changes the global quality level at once, without
														// reloading the scene.
														QualitySettings.currentLevel = QualityLevel.Fastest;
													}
													else
													{
														if (isQualityButtonFast)
														{
															this.audio.clip = mouseDown;
															this.audio.Play();
															QualitySettings.currentLevel = QualityLevel.Fast;
														}
														else
														{
															if (isQualityButtonSimple)
															{
																this.audio.clip = mouseDown;
																this.audio.Play();
																QualitySettings.currentLevel = QualityLevel.Simple;
															}
															else
															{
																if (isQualityButtonGood)
																{
																	this.audio.clip = mouseDown;
																	this.audio.Play();
																	QualitySettings.currentLevel = QualityLevel.Good;
																}
																else
																{
																	if (isQualityButtonBeautiful)
																	{
																		this.audio.clip = mouseDown;
																		this.audio.Play();
																		QualitySettings.currentLevel = QualityLevel.Beautiful;
																	}
																	else
																	{
																		if (isQualityButtonFantastic)
																		{
																			this.audio.clip = mouseDown;
																			this.audio.Play();
																			QualitySettings.currentLevel = QualityLevel.Fantastic;
																		}
																		else
																		{
																			if (isGoogleButton)
																			{
																				this.audio.clip = mouseDown;
																				this.audio.Play();
																				Application.OpenURL("https://social.example/studio/posts");
																			}
																			else
																			{
																				if (isFaceBoookButton)
																				{
																					this.audio.clip = mouseDown;
																					this.audio.Play();
																					Application.OpenURL("https://social.example/racepage");
																				}
																				else
																				{
																					if (isTwitterButton)
																					{
																						this.audio.clip = mouseDown;
																						this.audio.Play();
																						Application.OpenURL("https://apps.example/details?id=com.example.sim");
																					}
																					else
																					{
																						if (isQuitButton)
																						{
																							this.audio.clip = mouseDown;
																							this.audio.Play();
																							// Application.Quit has no effect when running inside
																							// the Unity editor.
																							Application.Quit();
																						}
																					}
																				}
																			}
																		}
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Freezes play: this button, the menu button and the weapon button are hidden, and the play
	/// button is shown. The drone is deactivated and its rigidbody is put to sleep.
	/// </summary>
	public virtual void  Paused()
	{
		this.audio.clip = mouseDown;
		AudioSource.PlayClipAtPoint(mouseDown, objDrone.transform.position);
		// Deactivating this object stops its own Update, so resuming depends on the play button
		// instance's Played.
		gameObject.SetActiveRecursively(false);
		objPlayButton.SetActiveRecursively(true);
		objMenuButton.SetActiveRecursively(false);
		// A time scale of 0 halts physics steps and scaled time, but Update still runs, so the
		// play button can still respond to taps.
		Time.timeScale = 0;
		objWeaponButton.SetActiveRecursively(false);
		objDrone.BroadcastMessage("ChangeActive", false);
		objDrone.rigidbody.Sleep();
	}
	
	/// <summary>
	/// Reverses Paused: it shows the pause, menu and weapon buttons, restores normal time and
	/// reactivates the drone.
	/// </summary>
	public virtual void  Played()
	{
		gameObject.SetActiveRecursively(false);
		objPauseButton.SetActiveRecursively(true);
		objMenuButton.SetActiveRecursively(true);
		Time.timeScale = 1;
		objWeaponButton.SetActiveRecursively(true);
		objDrone.BroadcastMessage("ChangeActive", true);
	}
	
	public virtual void Main()
	{
	}
	/// <summary>
	/// Receives the weapon, fire, power, exit and activation messages. The fire, pause and power
	/// paths use it without a null check.
	/// </summary>
	public GameObject objDrone;
	public GameObject objPlayButton;
	public GameObject objPauseButton;
	public GameObject objMenuButton;
	public GameObject objAim;
	public GameObject objAim2;
	public GameObject objFireButton;
	public GameObject objWeaponButton;
	/// <summary>
	/// Current view index, 0 to 3, shared by Start, Update and WeaponImgSelect.
	/// </summary>
	private int pTempWeapon;
}
