/*
 * Runs an eight-stage joystick tutorial and a rotating set of tips on a GUI overlay. StartHelp
 * shows an intro and, after 3 s, sets pHelpCompl to 1. FixedUpdate then treats pHelpCompl as the
 * current stage and waits for the stick named in the prompt to be held past 0.2 on that axis
 * before moving on. Stages 1 to 4 read moveJoystick and stages 5 to 8 read rotateJoystick, both
 * from a Drone_controle1 on the same GameObject. Finishing stage 8 starts StopHelp, which records
 * completion in PlayerPrefs and then calls StartTips to show one tip chosen by the Tips_next key.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class Help : MonoBehaviour
{
	public GUITexture GUI_Beckgr;

	public GUIText GUI_Title;

	public GUIText GUI_Text;

	public AudioClip NextStepHelp;

	public AudioClip ComlpeteHelp;

	public GameObject UnderJoyLeft;

	public GameObject UnderJoyRight;

	/// <summary>
	/// Tutorial stage: 0 means idle, and 1 to 8 select the prompt and the stick that FixedUpdate
	/// checks.
	/// </summary>
	private int pHelpCompl;

	/// <summary>
	/// Counts fixed steps spent past the threshold in the current stage. It is cleared only when a
	/// stage completes, so the steps need not be consecutive.
	/// </summary>
	private int pTimerHelp;

	/// <summary>
	/// Keeps the hint animations and the overlay hidden until StartHelp or StartTips shows them.
	/// </summary>
	public virtual void Start ()
	{
		UnderJoyLeft.animation.Stop();
		UnderJoyRight.animation.Stop();
		GUI_Beckgr.enabled = false;
		GUI_Title.enabled = false;
		GUI_Text.enabled = false;
	}

	public virtual IEnumerator StartTips ()
	{
		// Tips_next picks the tip (1 to 8), and Tips_Enabl counts how many tips have been shown.
		// With Tips_Enabl seeded to 1, the values 1 through 8 pass the check, so tips stop after
		// eight showings.
		int pSwitch = PlayerPrefs.GetInt("Tips_next");
		int pTips_Enabl = PlayerPrefs.GetInt("Tips_Enabl");
		if (pTips_Enabl <= 8)
		{
			GUI_Beckgr.enabled = true;
			GUI_Title.enabled = true;
			GUI_Title.text = "Tips";
			GUI_Text.enabled = true;
			if (pSwitch == 1)
			{
				GUI_Text.text = "Switch interactive CAMERA modes!";
			}
			if (pSwitch == 2)
			{
				GUI_Text.text = "Watch the BATTERY level!";
			}
			if (pSwitch == 3)
			{
				GUI_Text.text = "Need powerful ENGINES? Go to GARAGE!";
			}
			if (pSwitch == 4)
			{
				GUI_Text.text = "Hard to control? Turn Off extreme control!";
			}
			if (pSwitch == 5)
			{
				GUI_Text.text = "Go to OPTIONS to CUSTOMIZE game!";
			}
			if (pSwitch == 6)
			{
				GUI_Text.text = "Collect MONEY and BONUSES on the fly!";
			}
			if (pSwitch == 7)
			{
				GUI_Text.text = "SMOOTHLY control joysticks!";
			}
			if (pSwitch == 8)
			{
				GUI_Text.text = "Attach a WEAPON in the GARAGE!";
			}
			GUI_Text.animation.Play();
			// The tip stays up for 4 s, and the text animation plays once when it is shown and
			// again as it is hidden.
			yield return new WaitForSeconds(4f);
			GUI_Text.animation.Play();
			this.audio.PlayOneShot(NextStepHelp, 1f);
			GUI_Beckgr.enabled = false;
			GUI_Title.enabled = false;
			GUI_Text.enabled = false;
			pSwitch++;
			pTips_Enabl++;
			PlayerPrefs.SetInt("Tips_Enabl", pTips_Enabl);
			// Wraps the cycle: after tip 8, pSwitch becomes 9 and Tips_next is stored as 1.
			if (pSwitch > 8)
			{
				PlayerPrefs.SetInt("Tips_next", 1);
			}
			else
			{
				PlayerPrefs.SetInt("Tips_next", pSwitch);
			}
		}
	}

	public virtual IEnumerator StartHelp ()
	{
		GUI_Beckgr.enabled = true;
		GUI_Title.enabled = true;
		GUI_Title.text = "Learning to control Quadcopter";
		GUI_Text.enabled = true;
		GUI_Text.text = "For control, move the Joysticks";
		GUI_Text.animation.Play();
		// pHelpCompl is set only after the 3 s intro, so FixedUpdate does not check any stick
		// before then.
		yield return new WaitForSeconds(3f);
		pHelpCompl = 1;
		GUI_Text.animation.Play();
		this.audio.PlayOneShot(NextStepHelp, 1f);
	}

	public virtual void FixedUpdate ()
	{
		// The controller is fetched only while a stage is active. Every stage branch below reads
		// its joysticks, so a Drone_controle1 must be on this GameObject.
		Drone_controle1 script = null;
		if (pHelpCompl > 0)
		{
			script = (Drone_controle1) this.GetComponent(typeof(Drone_controle1));
		}
		if (pHelpCompl == 1)
		{
			GUI_Text.text = "Fly UP - Hold the Joystick UP";
			if (!UnderJoyLeft.animation.isPlaying)
			{
				UnderJoyLeft.animation.Play();
			}
			// Stage 1 advances once moveJoystick y has been above 0.2 for more than 60 fixed
			// steps; with a 0.02 s fixed step, 61 steps is about 1.2 s. Stages 2 to 4 repeat this
			// with y below -0.2, x below -0.2 and x above 0.2.
			if (!(script.moveJoystick.position.y <= 0.2f))
			{
				pTimerHelp++;
				if (pTimerHelp > 60)
				{
					pTimerHelp = 0;
					pHelpCompl = 2;
					this.audio.PlayOneShot(NextStepHelp, 1f);
					// Each completed stage plays the step sound, shakes the camera, applies the
					// camera effect and replays the text animation.
					script.BroadcastMessage("ShakeCam");
					script.BroadcastMessage("ApplyCameraFX2");
					GUI_Text.animation.Play();
				}
			}
		}
		else
		{
			if (pHelpCompl == 2)
			{
				GUI_Text.text = "Fly DOWN - Hold the Joystick DOWN";
				if (!UnderJoyLeft.animation.isPlaying)
				{
					UnderJoyLeft.animation.Play();
				}
				if (!(script.moveJoystick.position.y >= -0.2f))
				{
					pTimerHelp++;
					if (pTimerHelp > 60)
					{
						pTimerHelp = 0;
						pHelpCompl = 3;
						this.audio.PlayOneShot(NextStepHelp, 1f);
						script.BroadcastMessage("ShakeCam");
						script.BroadcastMessage("ApplyCameraFX2");
						GUI_Text.animation.Play();
					}
				}
			}
			else
			{
				if (pHelpCompl == 3)
				{
					GUI_Text.text = "Turn LEFT - Hold the Joystick LEFT";
					if (!UnderJoyLeft.animation.isPlaying)
					{
						UnderJoyLeft.animation.Play();
					}
					if (!(script.moveJoystick.position.x >= -0.2f))
					{
						pTimerHelp++;
						if (pTimerHelp > 60)
						{
							pTimerHelp = 0;
							pHelpCompl = 4;
							this.audio.PlayOneShot(NextStepHelp, 1f);
							script.BroadcastMessage("ShakeCam");
							script.BroadcastMessage("ApplyCameraFX2");
							GUI_Text.animation.Play();
						}
					}
				}
				else
				{
					if (pHelpCompl == 4)
					{
						GUI_Text.text = "Turn RIGHT - Hold the Joystick RIGHT";
						if (!UnderJoyLeft.animation.isPlaying)
						{
							UnderJoyLeft.animation.Play();
						}
						if (!(script.moveJoystick.position.x <= 0.2f))
						{
							pTimerHelp++;
							if (pTimerHelp > 60)
							{
								pTimerHelp = 0;
								pHelpCompl = 5;
								this.audio.PlayOneShot(NextStepHelp, 1f);
								script.BroadcastMessage("ShakeCam");
								script.BroadcastMessage("ApplyCameraFX2");
								GUI_Text.animation.Play();
							}
						}
					}
					else
					{
						if (pHelpCompl == 5)
						{
							GUI_Text.text = "Fly FORWARD - Hold the Joystick FORWARD";
							if (!UnderJoyRight.animation.isPlaying)
							{
								UnderJoyRight.animation.Play();
							}
							if (!(script.rotateJoystick.position.y <= 0.2f))
							{
								pTimerHelp++;
								// Stages 5 to 8 use rotateJoystick and need more than 90 steps, so
								// they take longer than the first four.
								if (pTimerHelp > 90)
								{
									pTimerHelp = 0;
									pHelpCompl = 6;
									this.audio.PlayOneShot(NextStepHelp, 1f);
									script.BroadcastMessage("ShakeCam");
									script.BroadcastMessage("ApplyCameraFX2");
									GUI_Text.animation.Play();
								}
							}
						}
						else
						{
							if (pHelpCompl == 6)
							{
								GUI_Text.text = "Fly BACK - Hold the Joystick BACK";
								if (!UnderJoyRight.animation.isPlaying)
								{
									UnderJoyRight.animation.Play();
								}
								if (!(script.rotateJoystick.position.y >= -0.2f))
								{
									pTimerHelp++;
									if (pTimerHelp > 90)
									{
										pTimerHelp = 0;
										pHelpCompl = 7;
										this.audio.PlayOneShot(NextStepHelp, 1f);
										script.BroadcastMessage("ShakeCam");
										script.BroadcastMessage("ApplyCameraFX2");
										GUI_Text.animation.Play();
									}
								}
							}
							else
							{
								if (pHelpCompl == 7)
								{
									GUI_Text.text = "Fly LEFT - Hold the Joystick LEFT";
									if (!UnderJoyRight.animation.isPlaying)
									{
										UnderJoyRight.animation.Play();
									}
									if (!(script.rotateJoystick.position.x >= -0.2f))
									{
										pTimerHelp++;
										if (pTimerHelp > 90)
										{
											pTimerHelp = 0;
											pHelpCompl = 8;
											this.audio.PlayOneShot(NextStepHelp, 1f);
											script.BroadcastMessage("ShakeCam");
											script.BroadcastMessage("ApplyCameraFX2");
											GUI_Text.animation.Play();
										}
									}
								}
								else
								{
									if (pHelpCompl == 8)
									{
										GUI_Text.text = "Fly RIGHT - Hold the Joystick RIGHT";
										if (!UnderJoyRight.animation.isPlaying)
										{
											UnderJoyRight.animation.Play();
										}
										if (!(script.rotateJoystick.position.x <= 0.2f))
										{
											pTimerHelp++;
											if (pTimerHelp > 90)
											{
												pTimerHelp = 0;
												// Setting the stage to 0 stops the checks. The text
												// animation is not replayed here because StopHelp
												// plays it with the completion message after 0.5 s.
												pHelpCompl = 0;
												StartCoroutine(StopHelp());
												this.audio.PlayOneShot(NextStepHelp, 1f);
												script.BroadcastMessage("ShakeCam");
												script.BroadcastMessage("ApplyCameraFX2");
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
		// Pressing H starts the tutorial once per press.
		if (Input.GetKeyDown("h"))
		{
			// Starting again mid-tutorial returns to stage 1 after the intro, but pTimerHelp keeps
			// its count.
			StartCoroutine(StartHelp());
		}
	}

	public virtual IEnumerator StopHelp ()
	{
		yield return new WaitForSeconds(0.5f);
		// Raising StartHelp_Enabl from its default 1 to 2 makes LevelOptionLoad broadcast
		// StartTips instead of StartHelp on later free flights.
		PlayerPrefs.SetInt("StartHelp_Enabl", PlayerPrefs.GetInt("StartHelp_Enabl") + 1);
		PlayerPrefs.SetInt("EnabledLevels", 1);
		GUI_Text.text = "Learning COMPLETED!";
		GUI_Text.animation.Play();
		this.audio.PlayOneShot(ComlpeteHelp, 1f);
		yield return new WaitForSeconds(3);
		GUI_Beckgr.enabled = false;
		GUI_Title.enabled = false;
		GUI_Text.enabled = false;
		StartCoroutine(StartTips());
	}

	public virtual void Main ()
	{
	}
}
