/*
 * Flies a rigidbody quadcopter in Unity and handles its effects, audio, damage and scoring.
 * FixedUpdate drives each physics step: it moves the projectors, sets drag, runs SpeedFX and OnRay
 * once every 61 active steps, eases the camera fields of view and spins the propellers. While
 * pActive is set, it also reads input through OnControlPad, GamePadControll and KeyControll, picks
 * the engine sound from the motion flags they set, and adds lift and self-levelling torque. The
 * levelling pass leaves tilt sizes and sides in pTempNaklonX/Y and pNaklon_X/Y, and the next
 * step's input code uses them to push the drone forward. Collision and trigger callbacks apply
 * damage, send Detonate and run the slow-motion score zone, while the coroutines PickUp_Bumper and
 * SetSuperSpeed change the bumper and speed for a set time.
 */
using System;
using System.Collections;
using UnityEngine;


/// <summary>
/// Uses the legacy rigidbody, audio and animation shortcuts, so the same GameObject needs a
/// Rigidbody and an AudioSource, and ModelBamper and OverlayCamFx need Animation components.
/// </summary>
[System.Serializable]
public class Drone_controle1 : MonoBehaviour
{

	public GUITexture OverlayCamFx;

	/// <summary>
	/// Gets an ApplyDamage broadcast of 100 on each physics step that the drone spends inside a
	/// water trigger.
	/// </summary>
	public GameObject Root_Obj;

	public AudioClip SlowMo;

	public AudioClip HighScore;

	public AudioClip GotScore;

	public GameObject prop_FL;

	public GameObject prop_FR;

	public GameObject prop_RL;

	public GameObject prop_RR;

	public GameObject pObject;

	public GameObject pMainCam;

	public GameObject pWeaponCam;

	/// <summary>
	/// Sets the arrow-key tilt torque, multiplied by 1.5 for the x axis and by 1.3 for the z axis.
	/// </summary>
	public float pPowerAngel = 0.05f;

	/// <summary>
	/// Scales the up and down key force (times 3) and every tilt-driven forward push (tilt / 7, or
	/// / 6 for the up and down arrows, times this value). ChangeMotor and SetSuperSpeed overwrite
	/// it.
	/// </summary>
	public float pPowerSpeed;

	/// <summary>
	/// While this is true, FixedUpdate widens the main camera toward 90 degrees and the weapon
	/// camera toward 75 degrees.
	/// </summary>
	public bool pPowerSuperSpeed;

	public float pPowerStabil = 0.05f;

	/// <summary>
	/// Only ChangeMotor sets this. Joystick and gamepad yaw torque is divided by it, but key yaw
	/// torque is multiplied by it.
	/// </summary>
	private float pPowerRotate;

	/// <summary>
	/// Sets the vertical force per unit of stick or gamepad deflection. Only ChangeMotor sets it.
	/// </summary>
	private float pSpeedVisota;

	/// <summary>
	/// Sets the degrees each propeller turns per physics step. The motion state sets it to 30, 40
	/// or 50, ChangeActive(false) zeroes it, and it drops by 1 per step while the drone is
	/// inactive.
	/// </summary>
	public float pRotateLopast;

	private float pTtime = 2;

	public Joystick rotateJoystick;

	public Joystick moveJoystick;

	public Joystick accelerJoystick;

	public Transform thisTransform;

	/// <summary>
	/// Sets the per-axis relative speed above which a collision deals damage. Each OnCollisionEnter
	/// sets it again from the name of the collider that was hit.
	/// </summary>
	public float pVelocityMax = 0.2f;

	/// <summary>
	/// Gates input, lift, levelling, SpeedFX/OnRay and tilt detonation. ChangeActive and the i and
	/// o keys set it.
	/// </summary>
	public bool pActive;

	/// <summary>
	/// Counts the physics steps spent in the score zone. OnTriggerExit resets it to 0.
	/// </summary>
	public int pRecState;

	public float pCurrentVisota;

	public float pTemp;

	/// <summary>
	/// Multiplies the drone's own collision damage. While the bumper is active, that damage is
	/// multiplied by 0 as well.
	/// </summary>
	public float pDemageCoeficient;

	/// <summary>
	/// pUpDown, pRotate and pNaklon are set by the input methods earlier in the same FixedUpdate.
	/// The step then reads them to choose the engine clip, pitch, propeller speed and ifStabil.
	/// </summary>
	public bool pUpDown;

	public bool pRotate;

	public bool pNaklon;

	public bool pActiveAcceler;

	/// <summary>
	/// Counts the consecutive steps the tilt button is held. While it is below 5, the neutral tilt
	/// reference is sampled again.
	/// </summary>
	public int pTempPos;

	/// <summary>
	/// Holds the device tilt taken as neutral. Tilt input is measured from here.
	/// </summary>
	public Vector2 pTempPosStart;

	public float pPitcSlow;

	/// <summary>
	/// Counts score-zone steps so that GotScore plays every third step.
	/// </summary>
	private int pStep;

	/// <summary>
	/// Turns on the score-zone logic in the trigger callbacks.
	/// </summary>
	public bool ifCamrecScen;

	public ParticleSystem pParticleFx_Collision;

	public ParticleSystem pParticleFx_Collision_Water;

	public ParticleSystem pParticleFx_OverLand;

	public ParticleSystem pParticleFx_OverTerraine;

	/// <summary>
	/// Offset added to a base of 60 degrees for the main camera's field of view on every physics
	/// step.
	/// </summary>
	private float pFloatFielDOfView;

	/// <summary>
	/// Offset added to a base of 60 degrees for the weapon camera's field of view on every physics
	/// step.
	/// </summary>
	private float pFloatFielDOfView2;

	/// <summary>
	/// Local Euler x angle sampled during the last active FixedUpdate. OnCollisionStay reads it.
	/// </summary>
	private float pX;

	/// <summary>
	/// Local Euler z angle (not y) sampled during the last active FixedUpdate.
	/// </summary>
	private float pY;

	/// <summary>
	/// Tilt size in degrees away from level about x, always positive. It scales the forward pushes
	/// and the engine sound, and it keeps its old value while the drone is within 3 degrees of
	/// level.
	/// </summary>
	private float pTempNaklonX;

	private float pTempNaklonY;

	public Transform Instant;

	public GameObject ModelBamper;

	public GameObject Obj_SuperSpeed_Prtcl;

	public AudioClip sound_SuperSpeed;

	/// <summary>
	/// When true, sideways tilt input also adds a small yaw torque, so the drone turns into the
	/// tilt.
	/// </summary>
	public bool ifSelectSimpleControl;

	/// <summary>
	/// Base speed that SetSuperSpeed multiplies by 1.5 and then restores.
	/// </summary>
	public float pStartPowerSpeed;

	public GameObject pMotori01;

	public GameObject pMotori02;

	public GameObject pMotori03;

	/// <summary>
	/// Divides the tilt sum to get the sound change. ChangeMotor sets it to 175, 150 or 125.
	/// </summary>
	public int pMotorCoefic;

	/// <summary>
	/// Counts physics steps. SpeedFX and OnRay run when it passes 60, and then it resets.
	/// </summary>
	private int pTime;

	public ParticleSystem ParticlSpeedFX;

	/// <summary>
	/// The line from obj_vector_x to the drone gives the push direction for z-axis tilt.
	/// obj_vector_y plays the same role for x-axis tilt.
	/// </summary>
	public GameObject obj_vector_x;

	public GameObject obj_vector_y;

	/// <summary>
	/// FixedUpdate sets this to true only when no motion flag is set. The next step then uses drag
	/// 1, angular drag 2 and a levelling divisor of 145, in place of 0.7, 1.5 and 400.
	/// </summary>
	public bool ifStabil;

	public AudioSource Audio_Chanel_01;

	public AudioSource Audio_Chanel_02;

	public AudioClip SoundEngine_Def;

	public AudioClip SoundEngine_Air;

	public AudioClip SoundEngine_Up;

	public AudioClip SoundEngine_Forw;

	public AudioClip SoundEngine_Rot;

	public GameObject Podlojka;

	public GameObject PodlojkaL;

	public GameObject JoystickRight;

	public GameObject JoystickLeft;

	public GameObject AccelerRight;

	public GameObject AdvadnceRotate;

	public GameObject objProjector;

	public GameObject objProjectorBumper;

	public bool pNaklon_X;

	public bool pNaklon_Y;

	/// <summary>
	/// Divides the levelling torque, so a smaller value levels harder. A 10 degree tilt gives
	/// 10/145 ≈ 0.069 in stable mode and 10/400 = 0.025 otherwise.
	/// </summary>
	public int pStabilize;

	public GameObject terraine_Obj;

	public TrailRenderer Sled_Obj;

	/// <summary>
	/// Read from PlayerPrefs in Start. Every tilt torque from sticks, tilt and gamepad is divided
	/// by it, so a larger value gives gentler tilting.
	/// </summary>
	public int ifNoviceControll;

	public Vector2 absJoyPos;

	public Vector2 absJoyPos2;

	public Vector2 absGamePadPos;

	public Vector2 absGamePadPos2;

	/// <summary>
	/// SelectTiltControll sets ifGamePad, ifJoystick and ifAcceler so that exactly one is true.
	/// They choose which input paths OnControlPad and FixedUpdate run.
	/// </summary>
	public bool ifGamePad;

	public bool ifJoystick;

	public bool ifAcceler;

	public virtual void Start()
	{
		this.ifNoviceControll = PlayerPrefs.GetInt("ifNovice");
		// Shows the normal projector and hides the bumper one. PickUp_Bumper swaps the two and
		// swaps them back.
		this.objProjector.SetActiveRecursively(true);
		this.objProjectorBumper.SetActiveRecursively(false);
		this.Audio_Chanel_01.clip = this.SoundEngine_Def;
		this.Audio_Chanel_01.Play();
		this.pTime = 0;
		// Saves the editor-set speed as the base. SetSuperSpeed scales from it and later restores
		// it. ChangeMotor sets it with the motor's speed.
		this.pStartPowerSpeed = this.pPowerSpeed;
		this.Obj_SuperSpeed_Prtcl.SetActiveRecursively(false);
		this.pParticleFx_Collision.Pause();
		this.pParticleFx_Collision_Water.Stop();
		// The overlay stays hidden until SetSuperSpeed shows it.
		this.OverlayCamFx.enabled = false;
		this.OverlayCamFx.animation.Stop();
		this.pRecState = 0;
		this.ModelBamper.active = false;
		this.ModelBamper.animation.Stop();
	}

	/// <summary>
	/// FixedUpdate calls this once every 61 active steps, so the trail length and speed particles
	/// change only at that rate.
	/// </summary>
	public virtual void SpeedFX()
	{
		Vector3 pVelosity = this.rigidbody.velocity;
		// pCofX is the speed as the sum of absolute velocity components, cast to int, not the vector
		// length. Example: velocity (3, 1, 2.9) gives 6, which is enough for the trail (0.1*6*1.5
		// = 0.9 s) but not for the particles, which need 7 or more.
		int pCofX = (int)(Mathf.Abs(pVelosity.x) + Mathf.Abs(pVelosity.y) + Mathf.Abs(pVelosity.z));
		if (pCofX > 4)
		{
			this.Sled_Obj.time = 0.1f * (pCofX * 1.5f);
		}
		else
		{
			this.Sled_Obj.time = 0;
		}
		if (pCofX > 6)
		{
			this.ParticlSpeedFX.Play();
		}
		else
		{
			this.ParticlSpeedFX.Stop();
		}
	}

	/// <summary>
	/// Applies one of three motor presets. A stronger preset gives more push and climb but a
	/// smaller pPowerRotate, which makes stick yaw faster and key yaw slower. Any other index
	/// leaves everything unchanged.
	/// </summary>
	public virtual void ChangeMotor(int selectmotor)
	{
		if (selectmotor == 0)
		{
			// This overwrites the base that SetSuperSpeed restores. Called during super speed, it
			// drops the 1.5x boost at once while pPowerSuperSpeed stays true.
			this.pPowerSpeed = this.pStartPowerSpeed = 1.75f;
			this.pPowerRotate = 2.75f;
			this.pSpeedVisota = 4;
			this.pMotori01.active = true;
			this.pMotori02.active = false;
			this.pMotori03.active = false;
			this.pMotorCoefic = 175;
		}
		else if (selectmotor == 1)
		{
			this.pPowerSpeed = this.pStartPowerSpeed = 3;
			this.pPowerRotate = 2.25f;
			this.pSpeedVisota = 8;
			this.pMotori01.active = false;
			this.pMotori02.active = true;
			this.pMotori03.active = false;
			this.pMotorCoefic = 150;
		}
		else if (selectmotor == 2)
		{
			this.pPowerSpeed = this.pStartPowerSpeed = 4;
			this.pPowerRotate = 2;
			this.pSpeedVisota = 12;
			this.pMotori01.active = false;
			this.pMotori02.active = false;
			this.pMotori03.active = true;
			this.pMotorCoefic = 125;
		}
	}

	/// <summary>
	/// FixedUpdate sets both fields of view again on every step from 60 plus its own offsets. A
	/// value set here lasts only until then, though the super-speed offset update on that step
	/// still reads it.
	/// </summary>
	public virtual void camFieldViewCange(object View)
	{
		this.pMainCam.camera.fieldOfView = Convert.ToSingle(View);
		this.pWeaponCam.camera.fieldOfView = Convert.ToSingle(View);
	}

	/// <summary>
	/// Coroutine that mounts the bumper for sec seconds. While the bumper is active, the drone
	/// takes no collision damage. A second pickup during that time is ignored and does not extend
	/// it.
	/// </summary>
	public virtual IEnumerator PickUp_Bumper(int sec)
	{
		if (!this.ModelBamper.active)
		{
			this.ModelBamper.active = true;
			this.objProjector.SetActiveRecursively(false);
			this.objProjectorBumper.SetActiveRecursively(true);
			// The bumper animation runs for the last 3 seconds. For sec = 10, it waits 7 s,
			// animates for 3 s, then removes the bumper.
			yield return new WaitForSeconds(sec - 3);
			this.ModelBamper.animation.Play();
			yield return new WaitForSeconds(3);
			this.ModelBamper.active = false;
			this.objProjector.SetActiveRecursively(true);
			this.objProjectorBumper.SetActiveRecursively(false);
		}
	}

	/// <summary>
	/// Coroutine that multiplies the base speed by 1.5 for time seconds, so a base of 3 becomes
	/// 4.5. Setting pPowerSuperSpeed also makes FixedUpdate widen the camera fields of view until
	/// the flag clears.
	/// </summary>
	public virtual IEnumerator SetSuperSpeed(float time)
	{
		this.OverlayCamFx.enabled = true;
		this.OverlayCamFx.animation.Play();
		this.pPowerSuperSpeed = true;
		this.pPowerSpeed = this.pStartPowerSpeed * 1.5f;
		this.Obj_SuperSpeed_Prtcl.SetActiveRecursively(true);
		this.audio.PlayOneShot(this.sound_SuperSpeed, 1f);
		yield return new WaitForSeconds(time);
		this.Obj_SuperSpeed_Prtcl.SetActiveRecursively(false);
		this.OverlayCamFx.animation.Stop();
		this.OverlayCamFx.enabled = false;
		this.pPowerSuperSpeed = false;
		this.pPowerSpeed = this.pStartPowerSpeed;
	}

	public virtual void SelectTiltControll(object joy)
	{
		// At a screen width of exactly 800, the stick and pad objects move slightly inward. This
		// shift is applied again on each call.
		if (Screen.width == 800)
		{
			this.JoystickLeft.transform.position += new Vector3(0.04f, 0.02f, 0);
			this.PodlojkaL.transform.position += new Vector3(0.04f, 0.02f, 0);
			this.JoystickRight.transform.position += new Vector3(-0.04f, 0.02f, 0);
			this.Podlojka.transform.position += new Vector3(-0.04f, 0.02f, 0);
			this.AccelerRight.transform.position += new Vector3(-0.04f, 0.02f, 0);
			this.AdvadnceRotate.transform.position += new Vector3(-0.04f, 0.02f, 0);
		}
		// Mode 1 shows both joysticks, mode 2 uses a gamepad and hides or destroys the on-screen
		// controls, and any other value uses device tilt with the left joystick. The Destroy calls
		// cannot be undone.
		if (Convert.ToInt32(joy) == 1)
		{
			this.JoystickLeft.SetActiveRecursively(true);
			this.JoystickRight.SetActiveRecursively(true);
			this.AccelerRight.SetActiveRecursively(false);
			this.ifGamePad = false;
			this.ifJoystick = true;
			this.ifAcceler = false;
		}
		else if (Convert.ToInt32(joy) == 2)
		{
			this.JoystickLeft.SetActiveRecursively(false);
			this.JoystickRight.SetActiveRecursively(false);
			this.AccelerRight.SetActiveRecursively(false);
			this.Podlojka.SetActiveRecursively(false);
			Destroy(this.AdvadnceRotate);
			Destroy(this.PodlojkaL);
			this.ifGamePad = true;
			this.ifJoystick = false;
			this.ifAcceler = false;
		}
		else
		{
			Destroy(this.Podlojka);
			this.JoystickLeft.SetActiveRecursively(true);
			this.JoystickRight.SetActiveRecursively(false);
			this.AccelerRight.SetActiveRecursively(true);
			this.ifGamePad = false;
			this.ifJoystick = false;
			this.ifAcceler = true;
		}
	}

	/// <summary>
	/// The object passed in must convert to a bool. Choosing false destroys the advanced rotate
	/// control for good.
	/// </summary>
	public virtual void SetSimpleControll(object select)
	{
		this.ifSelectSimpleControl = Convert.ToBoolean(select);
		if (!Convert.ToBoolean(select))
		{
			Destroy(this.AdvadnceRotate);
		}
	}

	/// <summary>
	/// Runs on each physics step that the drone stays inside a trigger collider, so both the water
	/// damage and the zone count repeat per step.
	/// </summary>
	public virtual void OnTriggerStay(Collider other)
	{
		if (other.collider.name == "Daylight Water" || other.collider.name == "bassein_water")
		{
			this.pParticleFx_Collision_Water.transform.position = this.transform.position;
			this.pParticleFx_Collision_Water.Play();
			this.Root_Obj.BroadcastMessage("ApplyDamage", 100);
		}
		// pRecState counts physics steps spent in the zone. The score logic starts on step 31.
		// Each step after that slows time by 0.01, down to a floor of 0.5, and a score sound plays
		// every third step. Leaving the zone resets the count and Time.timeScale.
		if (this.ifCamrecScen && other.collider.name == "zone")
		{
			this.pRecState++;
			if (this.pRecState > 30)
			{
				// The score text and high-score label live on an FPSPlayerDrone component, which
				// must be on the same GameObject.
				FPSPlayerDrone fPSPlayerDrone = (FPSPlayerDrone)this.GetComponent(typeof(FPSPlayerDrone));
				fPSPlayerDrone.RecStateGUI.text = this.pRecState.ToString();
				fPSPlayerDrone.GUI_HighSCore.enabled = true;
				this.pStep++;
				if (this.pStep > 2)
				{
					AudioSource.PlayClipAtPoint(this.GotScore, this.transform.position);
					this.pStep = 0;
				}
				// From a time scale of 1, each step takes off 0.01, so slow motion reaches about
				// 0.5 after some 50 steps and stops there.
				if (!(Time.timeScale <= 0.5f))
				{
					Time.timeScale -= 0.01f;
				}
				this.pPitcSlow = 0.4f;
				if (this.pRecState == 31)
				{
					AudioSource.PlayClipAtPoint(this.SlowMo, this.transform.position);
				}
				// The message changes at exactly 300 and 500. From step 301 on, the last
				// high-score text stays until the next milestone.
				if (this.pRecState < 300)
				{
					fPSPlayerDrone.GUI_HighSCore.text = "You Need 300 score";
				}
				if (this.pRecState == 300)
				{
					fPSPlayerDrone.GUI_HighSCore.text = "You dot a HIGH SCORE! - 300";
					AudioSource.PlayClipAtPoint(this.HighScore, this.transform.position);
				}
				if (this.pRecState == 500)
				{
					fPSPlayerDrone.GUI_HighSCore.text = "You dot a HIGH SCORE! - 500";
					AudioSource.PlayClipAtPoint(this.HighScore, this.transform.position);
				}
			}
		}
	}

	/// <summary>
	/// Leaving the zone undoes what OnTriggerStay built up: the count, the pitch value and the time
	/// scale.
	/// </summary>
	public virtual void OnTriggerExit(Collider other)
	{
		if (this.ifCamrecScen && other.collider.name == "zone")
		{
			this.pRecState = 0;
			this.pPitcSlow = 0;
			Time.timeScale = 1.0f;
		}
	}

	public virtual void OnCollisionStay(Collision collision)
	{
		if (collision.collider && this.pActive)
		{
			// pX and pY are Euler angles sampled during the last active FixedUpdate. Contact while
			// tilted about 80..90 or 270..280 degrees, which is near vertical either way, sends
			// Detonate. The boundaries themselves are excluded.
			if (!(this.pX >= 280) && !(this.pX <= 270))
			{
				this.BroadcastMessage("Detonate");
			}
			else if (!(this.pX >= 90) && !(this.pX <= 80))
			{
				this.BroadcastMessage("Detonate");
			}
			// The z-axis check is separate from the x-axis check, so one call can send Detonate
			// twice if both axes are near vertical.
			if (!(this.pY >= 280) && !(this.pY <= 270))
			{
				this.BroadcastMessage("Detonate");
			}
			else if (!(this.pY >= 90) && !(this.pY <= 80))
			{
				this.BroadcastMessage("Detonate");
			}
		}
	}

	/// <summary>
	/// Checks the relative velocity axis by axis in the order x, y, z, and only the first axis
	/// above pVelocityMax deals damage. Example: hitting a non-terrain object at (0.3, 2, 0) passes
	/// x (0.3 ≤ 0.5), so y counts: the other object gets 20, and the drone gets 2 ×
	/// pDemageCoeficient.
	/// </summary>
	public virtual void OnCollisionEnter(Collision collision)
	{
		if (collision.collider)
		{
			Vector3 pVelosity = collision.relativeVelocity;
			// The particle effect goes to the first contact point only.
			this.pParticleFx_Collision.transform.position = collision.contacts[0].point;
			this.pParticleFx_Collision.Play();
			// The threshold depends on what was hit: 4 for Terrain, 10 for Bot_Drone and 0.5 for
			// anything else. The value stays until the next collision.
			if (collision.collider.name == "Terrain")
			{
				this.pVelocityMax = 4f;
			}
			else if (collision.collider.name == "Bot_Drone")
			{
				this.pVelocityMax = 10f;
			}
			else
			{
				this.pVelocityMax = 0.5f;
			}
			int damageFactor;
			if (this.ModelBamper.active)
			{
				damageFactor = 0;
			}
			else
			{
				damageFactor = 1;
			}
			if (!(Mathf.Abs(pVelosity.x) <= this.pVelocityMax))
			{
				// The other object gets the speed times 10, and a missing receiver is allowed. The
				// drone's own broadcast leaves out that option.
				collision.collider.BroadcastMessage("ApplyDamage", Mathf.Abs(pVelosity.x) * 10, SendMessageOptions.DontRequireReceiver);
				this.BroadcastMessage("ApplyDamage", Mathf.Abs(pVelosity.x) * this.pDemageCoeficient * damageFactor);
			}
			else if (!(Mathf.Abs(pVelosity.y) <= this.pVelocityMax))
			{
				collision.collider.BroadcastMessage("ApplyDamage", Mathf.Abs(pVelosity.y) * 10, SendMessageOptions.DontRequireReceiver);
				this.BroadcastMessage("ApplyDamage", Mathf.Abs(pVelosity.y) * this.pDemageCoeficient * damageFactor);
			}
			else if (!(Mathf.Abs(pVelosity.z) <= this.pVelocityMax))
			{
				collision.collider.BroadcastMessage("ApplyDamage", Mathf.Abs(pVelosity.z) * 10, SendMessageOptions.DontRequireReceiver);
				this.BroadcastMessage("ApplyDamage", Mathf.Abs(pVelosity.z) * this.pDemageCoeficient * damageFactor);
			}
		}
	}

	public virtual void OnRay()
	{
		// pH is the height offset by 6.5. Example: y = 20 gives pH = 26.5, far clip 100 + 79.5 =
		// 179.5, and no fog because pH is not above 40. At pH = 100, fog density is 0.001 +
		// 100/30000, about 0.0043.
		float pH = this.transform.position.y + 6.5f;
		if (this.pMainCam)
		{
			this.pMainCam.camera.farClipPlane = 100 + pH * 3;
		}
		if (this.pWeaponCam)
		{
			this.pWeaponCam.camera.farClipPlane = 100 + pH * 3;
		}
		if (!(pH <= 40))
		{
			RenderSettings.fog = true;
			RenderSettings.fogDensity = 0.001f + pH / 30000;
		}
		else
		{
			RenderSettings.fog = false;
		}
		// Leaving the box of pH at most 300, x in [-150, 600] and z in [-300, 400] sends
		// Detonate. Each Detonate call is separate, so several can be sent in one check.
		if (!(pH <= 300))
		{
			this.BroadcastMessage("Detonate");
		}
		if (this.transform.position.x < -150 || !(this.transform.position.x <= 600))
		{
			this.BroadcastMessage("Detonate");
		}
		if (this.transform.position.z < -300 || !(this.transform.position.z <= 400))
		{
			this.BroadcastMessage("Detonate");
		}
		// Casts straight down from the drone without a distance limit. Only hits closer than 5
		// units start ground or water effects.
		RaycastHit raycastHit = default(RaycastHit);
		Ray ray = new Ray(this.transform.position, -Vector3.up);
		if (Physics.Raycast(ray, out raycastHit))
		{
			if (!(raycastHit.distance >= 5) && raycastHit.collider.name == "Terrain")
			{
				this.pParticleFx_OverTerraine.transform.position = raycastHit.point;
				Vector3 position = this.pParticleFx_OverTerraine.transform.position;
				position.y += 0.5f;
				this.pParticleFx_OverTerraine.transform.position = position;
				// The emission rate rises as the drone drops: a distance of 2 gives 1 for terrain
				// dust and 3 for water spray.
				this.pParticleFx_OverTerraine.emissionRate = 2 / raycastHit.distance;
				if (!this.pParticleFx_OverTerraine.isPlaying)
				{
					this.pParticleFx_OverTerraine.Play();
				}
			}
			else
			{
				this.pParticleFx_OverTerraine.Stop();
			}
			if (!(raycastHit.distance >= 5) && raycastHit.collider.name == "Daylight Water")
			{
				this.pParticleFx_OverLand.transform.position = raycastHit.point;
				Vector3 position2 = this.pParticleFx_OverLand.transform.position;
				position2.y += 0.1f;
				this.pParticleFx_OverLand.transform.position = position2;
				this.pParticleFx_OverLand.emissionRate = 6 / raycastHit.distance;
				if (!this.pParticleFx_OverLand.isPlaying)
				{
					this.pParticleFx_OverLand.Play();
				}
			}
			else
			{
				this.pParticleFx_OverLand.Stop();
			}
			// Below 0.8 units, an upward acceleration of 30.8 is added. Called from FixedUpdate,
			// this happens once per 61-step interval, not every step.
			if (!(raycastHit.distance >= 0.8f))
			{
				this.rigidbody.AddForce(Vector3.up * 30.8f, ForceMode.Acceleration);
			}
		}
	}

	public virtual void ToRotationDrone(Quaternion rotate)
	{
		this.transform.localRotation = rotate;
	}

	public virtual void ToStartposition(Vector3 position)
	{
		// Putting the body to sleep before moving it keeps the drone in place until a force wakes
		// it again.
		this.rigidbody.Sleep();
		this.transform.position = position;
	}

	/// <summary>
	/// Turning the drone off here stops the propellers at once. The o key only clears pActive, so
	/// the propellers slow by 1 per step.
	/// </summary>
	public virtual void ChangeActive(bool ifactive)
	{
		this.pActive = ifactive;
		if (this.pActive)
		{
			this.Audio_Chanel_01.Play();
			this.Audio_Chanel_02.Play();
		}
		else
		{
			this.Audio_Chanel_01.Stop();
			this.Audio_Chanel_02.Stop();
			this.pRotateLopast = 0;
		}
	}

	/// <summary>
	/// In tilt mode, OnControlPad sets pActiveAcceler again on each step from the button's
	/// tapCount.
	/// </summary>
	public virtual void ifPressAcceler(bool switchactive)
	{
		if (this.accelerJoystick)
		{
			this.pActiveAcceler = switchactive;
		}
	}

	/// <summary>
	/// Runs three input paths in turn: device tilt (ifAcceler), the move joystick (joystick or tilt
	/// mode) and the rotate joystick (joystick mode only). Each path sets the motion flags it
	/// controls.
	/// </summary>
	public virtual void OnControlPad()
	{
		if (this.ifAcceler)
		{
			if (this.accelerJoystick.tapCount > 0)
			{
				this.pActiveAcceler = true;
				this.pTempPos++;
			}
			else
			{
				this.pActiveAcceler = false;
				this.pTempPos = 0;
			}
			// The reference is sampled again while the button is up and for the first four held
			// steps, so the pose at about the fifth held step becomes neutral.
			if (this.pTempPos < 5)
			{
				this.pTempPosStart = new Vector2(Input.acceleration.x, Input.acceleration.y);
			}
			Vector2 pInput = new Vector2(Input.acceleration.x - this.pTempPosStart.x, Input.acceleration.y - this.pTempPosStart.y);
			// Scales the tilt by 5 on x and 4 on y and caps it at 1, so full input comes at 0.2
			// and 0.25. Example: reference y 0.3 and current y 0.45 give 0.15, so the torque size
			// is 0.6.
			Vector2 pInput_X_Y = new Vector2(Mathf.Abs(pInput.x) * 5, Mathf.Abs(pInput.y) * 4);
			if (!(pInput_X_Y.x <= 1f))
			{
				pInput_X_Y.x = 1f;
			}
			if (!(pInput_X_Y.y <= 1f))
			{
				pInput_X_Y.y = 1f;
			}
			if ((pInput_X_Y.y > 0 || !(pInput_X_Y.x <= 0)) && this.pActiveAcceler)
			{
				if (!(pInput.y <= 0))
				{
					// Tilt changes smaller than 0.1 from neutral are ignored, though pNaklon is
					// still left true by the outer condition only when a branch fires.
					if (!(pInput.y <= 0.1f))
					{
						if (!this.pNaklon_Y)
						{
							// The push is added only when pNaklon_Y from the last levelling pass
							// marks the other tilt side, and it grows with the tilt: pTempNaklonY
							// 14 with pPowerSpeed 3 gives 14/7 × 3 = 6.
							this.rigidbody.AddForce((this.rigidbody.transform.position - this.obj_vector_x.transform.position).normalized * (this.pTempNaklonY / 7f * this.pPowerSpeed));
						}
						this.rigidbody.AddRelativeTorque(Vector3.forward * -pInput_X_Y.y / this.ifNoviceControll);
						this.pNaklon = true;
					}
				}
				else if (!(pInput.y >= -0.1f))
				{
					if (this.pNaklon_Y)
					{
						this.rigidbody.AddForce((this.obj_vector_x.transform.position - this.rigidbody.transform.position).normalized * (this.pTempNaklonY / 7f * this.pPowerSpeed));
					}
					this.rigidbody.AddRelativeTorque(Vector3.forward * pInput_X_Y.y / this.ifNoviceControll);
					this.pNaklon = true;
				}
				if (!(pInput.x <= 0))
				{
					if (!(pInput.x <= 0.1f))
					{
						if (!this.pNaklon_X)
						{
							this.rigidbody.AddForce((this.obj_vector_y.transform.position - this.rigidbody.transform.position).normalized * (this.pTempNaklonX / 7f * this.pPowerSpeed));
						}
						this.rigidbody.AddRelativeTorque(Vector3.right * -pInput_X_Y.x / this.ifNoviceControll);
						if (this.ifSelectSimpleControl)
						{
							this.rigidbody.AddRelativeTorque(Vector3.up * pInput_X_Y.x / 9);
						}
						this.pNaklon = true;
					}
				}
				else if (!(pInput.x >= -0.1f))
				{
					if (this.pNaklon_X)
					{
						this.rigidbody.AddForce((this.rigidbody.transform.position - this.obj_vector_y.transform.position).normalized * (this.pTempNaklonX / 7f * this.pPowerSpeed));
					}
					this.rigidbody.AddRelativeTorque(Vector3.right * pInput_X_Y.x / this.ifNoviceControll);
					if (this.ifSelectSimpleControl)
					{
						this.rigidbody.AddRelativeTorque(Vector3.up * -pInput_X_Y.x / 9);
					}
					this.pNaklon = true;
				}
			}
			else
			{
				this.pNaklon = false;
			}
		}
		if (this.ifJoystick || this.ifAcceler)
		{
			this.absJoyPos = new Vector2(Mathf.Abs(this.moveJoystick.position.x), Mathf.Abs(this.moveJoystick.position.y));
			// Needs both axes to be non-zero, so a stick resting exactly on one axis counts as
			// idle and clears pUpDown and pRotate.
			if (!(this.absJoyPos.y <= 0) && !(this.absJoyPos.x <= 0))
			{
				if (!(this.moveJoystick.position.y <= 0.01f))
				{
					// Climbing needs y above 0.5 and descending needs y below −0.5. Between these,
					// no vertical force is added and pUpDown keeps its earlier value.
					if (!(this.moveJoystick.position.y <= 0.5f))
					{
						this.rigidbody.AddForce(Vector3.up * this.absJoyPos.y * this.pSpeedVisota);
						this.pUpDown = true;
					}
				}
				else if (!(this.moveJoystick.position.y >= -0.5f))
				{
					this.rigidbody.AddForce(Vector3.up * -this.absJoyPos.y * this.pSpeedVisota);
					this.pUpDown = true;
				}
				if (!(this.moveJoystick.position.x <= 0))
				{
					// Any non-zero x yaws the drone. Example: x = 0.9 with pPowerRotate 2.25 gives
					// a torque of 0.4.
					this.rigidbody.AddRelativeTorque(Vector3.up * this.absJoyPos.x / this.pPowerRotate);
					this.pRotate = true;
				}
				else
				{
					this.pRotate = true;
					this.rigidbody.AddRelativeTorque(Vector3.up * -this.absJoyPos.x / this.pPowerRotate);
				}
			}
			else
			{
				this.pUpDown = false;
				this.pRotate = false;
			}
		}
		if (this.ifJoystick)
		{
			this.absJoyPos2 = new Vector2(Mathf.Abs(this.rotateJoystick.position.x), Mathf.Abs(this.rotateJoystick.position.y));
			if (!(this.absJoyPos2.y <= 0) && !(this.absJoyPos2.x <= 0))
			{
				// Any y up to 0.01, including small positive values, takes the other tilt
				// direction in the else branch.
				if (!(this.rotateJoystick.position.y <= 0.01f))
				{
					if (!this.pNaklon_Y)
					{
						this.rigidbody.AddForce((this.rigidbody.transform.position - this.obj_vector_x.transform.position).normalized * (this.pTempNaklonY / 7f * this.pPowerSpeed));
					}
					this.rigidbody.AddRelativeTorque(Vector3.forward * -this.absJoyPos2.y / this.ifNoviceControll);
					this.pNaklon = true;
				}
				else
				{
					if (this.pNaklon_Y)
					{
						this.rigidbody.AddForce((this.obj_vector_x.transform.position - this.rigidbody.transform.position).normalized * (this.pTempNaklonY / 7f * this.pPowerSpeed));
					}
					this.rigidbody.AddRelativeTorque(Vector3.forward * this.absJoyPos2.y / this.ifNoviceControll);
					this.pNaklon = true;
				}
				// Sideways tilt needs x beyond ±0.5, though x above 0.1 is checked first.
				if (!(this.rotateJoystick.position.x <= 0.1f))
				{
					if (!(this.rotateJoystick.position.x <= 0.5f))
					{
						if (!this.pNaklon_X)
						{
							this.rigidbody.AddForce((this.obj_vector_y.transform.position - this.rigidbody.transform.position).normalized * (this.pTempNaklonX / 7f * this.pPowerSpeed));
						}
						this.rigidbody.AddRelativeTorque(Vector3.right * -this.absJoyPos2.x / this.ifNoviceControll);
						if (this.ifSelectSimpleControl)
						{
							this.rigidbody.AddRelativeTorque(Vector3.up * this.absJoyPos2.x / 9);
						}
						this.pNaklon = true;
					}
				}
				else if (!(this.rotateJoystick.position.x >= -0.5f))
				{
					if (this.pNaklon_X)
					{
						this.rigidbody.AddForce((this.rigidbody.transform.position - this.obj_vector_y.transform.position).normalized * (this.pTempNaklonX / 7f * this.pPowerSpeed));
					}
					this.rigidbody.AddRelativeTorque(Vector3.right * this.absJoyPos2.x / this.ifNoviceControll);
					if (this.ifSelectSimpleControl)
					{
						this.rigidbody.AddRelativeTorque(Vector3.up * -this.absJoyPos2.x / 9);
					}
					this.pNaklon = true;
				}
			}
			else
			{
				this.pNaklon = false;
			}
		}
	}

	public virtual void FixedUpdate()
	{
		// The projectors follow the drone's position and yaw only, so they keep their own pitch
		// and roll.
		if (this.objProjector.active)
		{
			this.objProjector.transform.position = this.transform.position;
			Vector3 localEulerAngles = this.objProjector.transform.localEulerAngles;
			localEulerAngles.y = this.transform.localEulerAngles.y;
			this.objProjector.transform.localEulerAngles = localEulerAngles;
		}
		if (this.objProjectorBumper.active)
		{
			this.objProjectorBumper.transform.position = this.transform.position;
			Vector3 localEulerAngles2 = this.objProjectorBumper.transform.localEulerAngles;
			localEulerAngles2.y = this.transform.localEulerAngles.y;
			this.objProjectorBumper.transform.localEulerAngles = localEulerAngles2;
		}
		// ifStabil comes from the sound selection on the previous active step.
		if (this.ifStabil)
		{
			this.rigidbody.angularDrag = 2f;
			this.rigidbody.drag = 1f;
			this.pStabilize = 145;
		}
		else
		{
			this.rigidbody.angularDrag = 1.5f;
			this.rigidbody.drag = 0.7f;
			this.pStabilize = 400;
		}
		this.pTime++;
		// While the drone is inactive, pTime keeps growing, so the first active step runs SpeedFX
		// and OnRay at once.
		if (this.pTime > 60 && this.pActive)
		{
			this.SpeedFX();
			this.OnRay();
			this.pTime = 0;
		}
		if (this.pPowerSuperSpeed)
		{
			// Closes 8% of the gap to 90 per step: from 60, the offset grows by 0.8 × 30 / 10 =
			// 2.4.
			if (!(this.pMainCam.camera.fieldOfView >= 90f))
			{
				this.pFloatFielDOfView += 0.8f * ((90 - this.pMainCam.camera.fieldOfView) / 10);
			}
			if (!(this.pWeaponCam.camera.fieldOfView >= 75f))
			{
				this.pFloatFielDOfView2 += 1 * ((75 - this.pWeaponCam.camera.fieldOfView) / 10);
			}
		}
		else
		{
			if (!(this.pMainCam.camera.fieldOfView <= 60f))
			{
				// The decay step is proportional to the offset itself. Example: an offset of 30
				// shrinks by 0.5 per step.
				this.pFloatFielDOfView -= 0.5f * (this.pFloatFielDOfView / 30);
			}
			if (!(this.pWeaponCam.camera.fieldOfView <= 60f))
			{
				this.pFloatFielDOfView2 -= 0.5f * (this.pFloatFielDOfView2 / 30);
			}
		}
		this.pMainCam.camera.fieldOfView = 60f + this.pFloatFielDOfView;
		this.pWeaponCam.camera.fieldOfView = 60f + this.pFloatFielDOfView2;
		// Diagonal propellers turn the same way and neighbouring ones turn opposite ways.
		this.prop_FL.transform.Rotate(Vector3.forward, this.pRotateLopast, Space.Self);
		this.prop_FR.transform.Rotate(Vector3.forward, -this.pRotateLopast, Space.Self);
		this.prop_RL.transform.Rotate(Vector3.forward, -this.pRotateLopast, Space.Self);
		this.prop_RR.transform.Rotate(Vector3.forward, this.pRotateLopast, Space.Self);
		if (this.pActive)
		{
			// Order matters: the pad, gamepad and keys set the motion flags first, and the sound
			// and propeller logic below reads them. The keys can only set flags, or clear them on
			// key release, so otherwise the earlier values remain.
			this.OnControlPad();
			if (this.ifGamePad)
			{
				this.GamePadControll();
			}
			this.KeyControll();
			// pNaklonSound grows with the current tilt. Example: tilts of 10 and 20 degrees with
			// pMotorCoefic 150 give pNaklonSound = 0.2, so pitch and volume rise by 0.2. A weaker motor
			// has a larger coefficient, so the same tilt changes the sound less.
			float pNaklonSound = (this.pTempNaklonY + this.pTempNaklonX) / this.pMotorCoefic;
			if (this.pUpDown)
			{
				if (!this.ifGamePad)
				{
					this.Audio_Chanel_01.pitch = 1 + pNaklonSound + this.absJoyPos.y / 3;
				}
				else
				{
					this.Audio_Chanel_01.pitch = 1 + pNaklonSound + Mathf.Abs(Input.GetAxis("0Y") / 3);
				}
			}
			else if (this.pRotate)
			{
				if (!this.ifGamePad)
				{
					this.Audio_Chanel_01.pitch = 1 + pNaklonSound + this.absJoyPos.x / 4;
				}
				else
				{
					this.Audio_Chanel_01.pitch = 1 + pNaklonSound + Mathf.Abs(Input.GetAxis("0X") / 4);
				}
			}
			else if (!this.ifGamePad)
			{
				this.Audio_Chanel_01.pitch = 1 + pNaklonSound;
			}
			else
			{
				this.Audio_Chanel_01.pitch = 1 + pNaklonSound * 1.5f;
			}
			// Channel 1 volume starts at 1 and channel 2 at 0.4. Both rise with tilt by the same
			// pNaklonSound.
			this.Audio_Chanel_01.volume = 1 + pNaklonSound;
			this.Audio_Chanel_02.volume = 0.4f + pNaklonSound;
			// Any motion with pUpDown set uses the climb clip and propeller speed 50. Rotating
			// while tilted also gives 50, one motion alone otherwise gives 40, and idle gives 30
			// with stabilisation turned on.
			if (this.pUpDown && this.pNaklon && this.pRotate)
			{
				this.Audio_Chanel_02.clip = this.SoundEngine_Up;
				this.ifStabil = false;
				this.pRotateLopast = 50;
			}
			else if (!this.pUpDown && this.pNaklon && this.pRotate)
			{
				this.Audio_Chanel_02.clip = this.SoundEngine_Rot;
				this.ifStabil = false;
				this.pRotateLopast = 50;
			}
			else if (this.pUpDown && !this.pNaklon && this.pRotate)
			{
				this.Audio_Chanel_02.clip = this.SoundEngine_Up;
				this.ifStabil = false;
				this.pRotateLopast = 50;
			}
			else if (this.pUpDown && this.pNaklon && !this.pRotate)
			{
				this.Audio_Chanel_02.clip = this.SoundEngine_Up;
				this.ifStabil = false;
				this.pRotateLopast = 50;
			}
			else if (this.pUpDown && !this.pNaklon && !this.pRotate)
			{
				this.Audio_Chanel_02.clip = this.SoundEngine_Up;
				this.ifStabil = false;
				this.pRotateLopast = 50;
			}
			else if (!this.pUpDown && !this.pNaklon && this.pRotate)
			{
				this.Audio_Chanel_02.clip = this.SoundEngine_Rot;
				this.ifStabil = false;
				this.pRotateLopast = 40;
			}
			else if (!this.pUpDown && this.pNaklon && !this.pRotate)
			{
				this.Audio_Chanel_02.clip = this.SoundEngine_Forw;
				this.ifStabil = false;
				this.pRotateLopast = 40;
			}
			else if (!this.pUpDown && !this.pNaklon && !this.pRotate)
			{
				this.Audio_Chanel_02.clip = this.SoundEngine_Air;
				this.ifStabil = true;
				this.pRotateLopast = 30;
			}
			if (!this.Audio_Chanel_02.isPlaying)
			{
				this.Audio_Chanel_02.Play();
				this.Audio_Chanel_02.loop = true;
			}
			// A constant world-up force of 9.8 in the default force mode, so how much gravity it
			// cancels depends on the body's mass.
			this.rigidbody.AddForce(Vector3.up * 9.8f);
			this.pX = this.transform.localEulerAngles.x;
			this.pY = this.transform.localEulerAngles.z;
			// x angles between 3 and 177 count as tilt to one side (size = angle, pNaklon_X true).
			// Angles between 177 and 357 count as tilt to the other side (size = 360 − angle,
			// false). Example: 350 gives 10, and the torque is 10/400 = 0.025 when not in stable
			// mode.
			if (!(this.pX <= 3) && !(this.pX >= 177))
			{
				this.pTempNaklonX = this.pX;
				this.rigidbody.AddRelativeTorque(Vector3.right * -this.pTempNaklonX / this.pStabilize);
				this.pNaklon_X = true;
			}
			if (!(this.pX >= 357) && !(this.pX <= 177))
			{
				this.pTempNaklonX = Mathf.Abs(this.pX - 360);
				this.rigidbody.AddRelativeTorque(Vector3.right * this.pTempNaklonX / this.pStabilize);
				this.pNaklon_X = false;
			}
			if (!(this.pY <= 3) && !(this.pY >= 177))
			{
				this.pTempNaklonY = this.pY;
				this.rigidbody.AddRelativeTorque(Vector3.forward * -this.pTempNaklonY / this.pStabilize);
				this.pNaklon_Y = true;
			}
			if (!(this.pY >= 357) && !(this.pY <= 177))
			{
				this.pTempNaklonY = Mathf.Abs(this.pY - 360);
				this.rigidbody.AddRelativeTorque(Vector3.forward * this.pTempNaklonY / this.pStabilize);
				this.pNaklon_Y = false;
			}
		}
		else if (!(this.pRotateLopast <= 0))
		{
			this.pRotateLopast -= 1;
		}
		// The i and o keys switch the drone on and off directly and play or stop the main
		// AudioSource, not the two engine channels.
		if (Input.GetKeyDown("i"))
		{
			this.pActive = true;
			this.audio.Play();
		}
		if (Input.GetKeyDown("o"))
		{
			this.pActive = false;
			this.audio.Stop();
		}
	}

	/// <summary>
	/// Reads four input-manager axes: 0Y for climb, 0X for yaw, 1Y and 1X for tilt. Any non-zero
	/// value on an axis sets its motion flag.
	/// </summary>
	public virtual void GamePadControll()
	{
		if (Input.GetAxis("0Y") > 0)
		{
			this.rigidbody.AddForce(Vector3.up * Input.GetAxis("0Y") * this.pSpeedVisota);
		}
		else
		{
			this.rigidbody.AddForce(Vector3.up * Input.GetAxis("0Y") * this.pSpeedVisota);
		}
		if (Input.GetAxis("0X") > 0)
		{
			// Dividing by pPowerRotate / 1.4 gives a yaw of 1.4 / pPowerRotate per unit: 0X = 0.5
			// with pPowerRotate 2 gives 0.35.
			this.rigidbody.AddRelativeTorque(Vector3.up * Input.GetAxis("0X") / (this.pPowerRotate / 1.4f));
		}
		else
		{
			this.rigidbody.AddRelativeTorque(Vector3.up * Input.GetAxis("0X") / (this.pPowerRotate / 1.4f));
		}
		if (Input.GetAxis("1Y") < 0)
		{
			if (!this.pNaklon_Y)
			{
				this.rigidbody.AddForce((this.rigidbody.transform.position - this.obj_vector_x.transform.position).normalized * (this.pTempNaklonY / 7f * this.pPowerSpeed));
			}
			this.rigidbody.AddRelativeTorque(Vector3.forward * Input.GetAxis("1Y") / this.ifNoviceControll);
		}
		else if (Input.GetAxis("1Y") > 0)
		{
			if (this.pNaklon_Y)
			{
				this.rigidbody.AddForce((this.obj_vector_x.transform.position - this.rigidbody.transform.position).normalized * (this.pTempNaklonY / 7f * this.pPowerSpeed));
			}
			this.rigidbody.AddRelativeTorque(Vector3.forward * Input.GetAxis("1Y") / this.ifNoviceControll);
		}
		if (Input.GetAxis("1X") < 0)
		{
			if (!this.pNaklon_X)
			{
				this.rigidbody.AddForce((this.obj_vector_y.transform.position - this.rigidbody.transform.position).normalized * (this.pTempNaklonX / 7f * this.pPowerSpeed));
			}
			this.rigidbody.AddRelativeTorque(Vector3.right * Input.GetAxis("1X") / this.ifNoviceControll);
			if (this.ifSelectSimpleControl)
			{
				this.rigidbody.AddRelativeTorque(Vector3.up * Mathf.Abs(Input.GetAxis("1X") / 5));
			}
		}
		else if (Input.GetAxis("1X") > 0)
		{
			if (this.pNaklon_X)
			{
				this.rigidbody.AddForce((this.rigidbody.transform.position - this.obj_vector_y.transform.position).normalized * (this.pTempNaklonX / 7f * this.pPowerSpeed));
			}
			this.rigidbody.AddRelativeTorque(Vector3.right * Input.GetAxis("1X") / this.ifNoviceControll);
			if (this.ifSelectSimpleControl)
			{
				this.rigidbody.AddRelativeTorque(Vector3.up * -Mathf.Abs(Input.GetAxis("1X") / 5));
			}
		}
		if (!(Input.GetAxis("0Y") > 0) && !(Input.GetAxis("0Y") < 0))
		{
			this.pUpDown = false;
		}
		else
		{
			this.pUpDown = true;
		}
		if (!(Input.GetAxis("0X") > 0) && !(Input.GetAxis("0X") < 0))
		{
			this.pRotate = false;
		}
		else
		{
			this.pRotate = true;
		}
		if (!(Input.GetAxis("1Y") > 0) && !(Input.GetAxis("1Y") < 0) && !(Input.GetAxis("1X") > 0) && !(Input.GetAxis("1X") < 0))
		{
			this.pNaklon = false;
		}
		else
		{
			this.pNaklon = true;
		}
	}

	/// <summary>
	/// A flag is cleared on key release, even if the opposite key is still held.
	/// </summary>
	public virtual void KeyControll()
	{
		if (Input.GetKey("w"))
		{
			// Held w or s adds a vertical force of 3 × pPowerSpeed on each step, for example 9 at
			// speed 3.
			this.rigidbody.AddForce(Vector3.up * this.pPowerSpeed * 3);
			this.pUpDown = true;
		}
		if (Input.GetKeyUp("w"))
		{
			this.pUpDown = false;
		}
		if (Input.GetKey("s"))
		{
			this.rigidbody.AddForce(Vector3.up * -this.pPowerSpeed * 3);
			this.pUpDown = true;
		}
		if (Input.GetKeyUp("s"))
		{
			this.pUpDown = false;
		}
		if (Input.GetKey("d"))
		{
			this.rigidbody.AddRelativeTorque(Vector3.up * this.pPowerRotate / 4);
			this.pRotate = true;
		}
		if (Input.GetKeyUp("d"))
		{
			this.pRotate = false;
		}
		if (Input.GetKey("a"))
		{
			this.rigidbody.AddRelativeTorque(Vector3.up * -this.pPowerRotate / 4);
			this.pRotate = true;
		}
		if (Input.GetKeyUp("a"))
		{
			this.pRotate = false;
		}
		if (Input.GetKey(KeyCode.RightArrow))
		{
			if (!this.pNaklon_X)
			{
				this.rigidbody.AddForce((this.obj_vector_y.transform.position - this.rigidbody.transform.position).normalized * (this.pTempNaklonX / 7f * this.pPowerSpeed));
			}
			this.rigidbody.AddRelativeTorque(Vector3.right * -this.pPowerAngel * 1.5f);
			this.pNaklon = true;
		}
		if (Input.GetKeyUp(KeyCode.RightArrow))
		{
			this.pNaklon = false;
		}
		if (Input.GetKey(KeyCode.LeftArrow))
		{
			this.pNaklon = true;
			if (this.pNaklon_X)
			{
				this.rigidbody.AddForce((this.rigidbody.transform.position - this.obj_vector_y.transform.position).normalized * (this.pTempNaklonX / 7f * this.pPowerSpeed));
			}
			this.rigidbody.AddRelativeTorque(Vector3.right * this.pPowerAngel * 1.5f);
		}
		if (Input.GetKeyUp(KeyCode.LeftArrow))
		{
			this.pNaklon = false;
		}
		if (Input.GetKey(KeyCode.UpArrow))
		{
			this.rigidbody.AddRelativeTorque(Vector3.forward * -this.pPowerAngel * 1.3f);
			if (!this.pNaklon_Y)
			{
				// The up and down arrows divide by 6, not 7, so their forward push is stronger
				// than the other inputs at the same tilt.
				this.rigidbody.AddForce((this.rigidbody.transform.position - this.obj_vector_x.transform.position).normalized * (this.pTempNaklonY / 6f * this.pPowerSpeed));
			}
			this.pNaklon = true;
		}
		if (Input.GetKeyUp(KeyCode.UpArrow))
		{
			this.pTemp = 0;
			this.pNaklon = false;
		}
		if (Input.GetKey(KeyCode.DownArrow))
		{
			if (this.pNaklon_Y)
			{
				this.rigidbody.AddForce((this.obj_vector_x.transform.position - this.rigidbody.transform.position).normalized * (this.pTempNaklonY / 6f * this.pPowerSpeed));
			}
			this.rigidbody.AddRelativeTorque(Vector3.forward * this.pPowerAngel * 1.3f);
			this.pNaklon = true;
		}
		if (Input.GetKeyUp(KeyCode.DownArrow))
		{
			this.pNaklon = false;
		}
	}

	public virtual void Main()
	{
	}
}
