/*
 * Flies a physics drone from on-screen joysticks and, optionally, device tilt. It also levels the
 * drone, picks engine sounds, and turns collisions and out-of-bounds flight into damage or
 * destruction. FixedUpdate drives it: while pActive is set, every 11th physics step it runs
 * SpeedFX and OnRay, and every step it calls OnControlPad, chooses the engine sound, adds lift,
 * spins the props and applies self-levelling torque. The levelling block writes pTempNaklonX/Y and
 * pNaklon_X/Y, which OnControlPad reads on the next step to size and gate its pushes. OnControlPad
 * in turn sets pUpDown, pNaklon and pRotate, which the sound selection reads right after. Damage
 * and destruction go out only as "ApplyDamage" and "Detonate" messages.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Drone_controle11notKeyboard : MonoBehaviour {
	public GUITexture OverlayCamFx;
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
	
	public float pPowerAngel = 0.05f;
	/// <summary>
	/// Multiplier on every tilt push in OnControlPad; Start copies it into pStartPowerSpeed, and
	/// SetSuperSpeed restores it from there.
	/// </summary>
	public float pPowerSpeed;
	public bool pPowerSuperSpeed;
	public float pPowerStabil = 0.05f;
	/// <summary>
	/// Divisor of yaw torque, so a larger value turns more slowly; only ChangeMotor sets it.
	/// </summary>
	private float pPowerRotate;
	/// <summary>
	/// Multiplier on the vertical joystick force; only ChangeMotor sets it.
	/// </summary>
	private float pSpeedVisota;
	/// <summary>
	/// Degrees the props turn per physics step, reset to 30 at the start of OnControlPad and raised
	/// by joystick input.
	/// </summary>
	public float pRotateLopast;
	
	private float pTtime = 2.0f;
	public Joystick rotateJoystick;
	public Joystick moveJoystick;
	public Joystick accelerJoystick;
	public Transform thisTransform;
	public float pVelocityMax  = 0.2f;
	public bool pActive;
	/// <summary>
	/// Counts physics steps spent inside a "zone" trigger; OnTriggerExit resets it to 0.
	/// </summary>
	public int pRecState;
	public float pCurrentVisota;
	public float pTemp;
	/// <summary>
	/// Scales the damage the drone sends to itself on collision.
	/// </summary>
	public float pDemageCoeficient;
	public bool pUpDown;
	public bool pRotate;
	public bool pNaklon;
	public bool pActiveAcceler;
	/// <summary>
	/// Counts consecutive steps the tilt joystick is held; it is 0 while released.
	/// </summary>
	public int pTempPos;
	/// <summary>
	/// Baseline device tilt, so tilt input is measured relative to how the device was held when the
	/// press began.
	/// </summary>
	public Vector2  pTempPosStart;
	
	public float pPitcSlow;
	/// <summary>
	/// Counts steps past the score threshold so the score sound plays on every third step.
	/// </summary>
	private int pStep;
	
	public bool ifCamrecScen;
	public ParticleSystem pParticleFx_Collision;
	public ParticleSystem pParticleFx_Collision_Water;
	public ParticleSystem pParticleFx_OverLand;
	/// <summary>
	/// Offset added to a base field of view of 60 every physics step.
	/// </summary>
	private float  pFloatFielDOfView;
	private float  pX;
	private float  pY;
	/// <summary>
	/// Roll and pitch magnitudes in degrees, from 0 to 177, written by the levelling block;
	/// OnControlPad scales its pushes by them.
	/// </summary>
	private float  pTempNaklonX;
	private float  pTempNaklonY;
	
	public Transform Instant;
	public GameObject ModelBamper;
	public GameObject Obj_SuperSpeed_Prtcl;
	public AudioClip sound_SuperSpeed;
	public bool ifSelectSimpleControl;
	public float pStartPowerSpeed;
	public GameObject pMotori01;
	public GameObject pMotori02;
	public GameObject pMotori03;
	/// <summary>
	/// Step counter that spaces out the SpeedFX and OnRay checks.
	/// </summary>
	private int pTime;
	public ParticleSystem ParticlSpeedFX;
	/// <summary>
	/// Reference objects: pushes are aimed along the line between the drone and one of these.
	/// </summary>
	public GameObject obj_vector_x;
	public GameObject obj_vector_y;
	public bool ifStabil;
	
	public AudioSource Audio_Chanel_01;
	public AudioSource Audio_Chanel_02;
	public AudioClip SoundEngine_Def;
	public AudioClip SoundEngine_Air;
	public AudioClip SoundEngine_Up;
	public AudioClip SoundEngine_Forw;
	public AudioClip SoundEngine_Rot;
	public GameObject Podlojka;
	
	public GameObject JoystickRight;
	public GameObject JoystickLeft;
	public GameObject AccelerRight;
	public GameObject AdvadnceRotate;
	
	public GameObject objProjector;
	public GameObject objProjectorBumper;
	/// <summary>
	/// Which side the drone leans on each axis, from the previous step's levelling; it keeps its
	/// value inside the level band.
	/// </summary>
	public bool pNaklon_X;
	public bool pNaklon_Y;
	/// <summary>
	/// Divisor of the levelling torque, so a larger value levels more weakly.
	/// </summary>
	public int pStabilize;
	
	public GameObject terraine_Obj;
	/// <summary>
	/// Puts every effect into its idle state and saves the inspector's pPowerSpeed as the base that
	/// SetSuperSpeed returns to.
	/// </summary>
	public void Start ()
	{
		objProjector.SetActiveRecursively(true);
		objProjectorBumper.SetActiveRecursively(false);
		
		Audio_Chanel_01.clip = SoundEngine_Def;
		Audio_Chanel_01.Play();
		Audio_Chanel_02.volume = 0.4f;
		
		pTime = 0;
		pStartPowerSpeed = pPowerSpeed;
		Obj_SuperSpeed_Prtcl.SetActiveRecursively(false);
		pParticleFx_Collision.Pause();
		pParticleFx_Collision_Water.Stop();
		if (pParticleFx_OverLand)
			pParticleFx_OverLand.Pause();
		OverlayCamFx.enabled = false;
		OverlayCamFx.animation.Stop();
		pRecState = 0;
		ModelBamper.active = false;
		ModelBamper.animation.Stop();
	}
	
	
	/// <summary>
	/// Speed effect threshold on horizontal speed, where |x| + |z| is truncated to an int. For
	/// example, velocity (5, 0, 4) gives 9 and plays the effect, while (4.5, 0, 4.4) gives 8 and
	/// stops it.
	/// </summary>
	public void SpeedFX()
	{
		Vector3 pVelosity = this.rigidbody.velocity;
		int pCofX = (int)(Mathf.Abs(pVelosity.x) + Mathf.Abs(pVelosity.z));
		if (pCofX > 8)
			ParticlSpeedFX.Play();
		else ParticlSpeedFX.Stop();
	}
	
	/// <summary>
	/// Three presets; any other value changes nothing. A stronger motor raises speed and climb
	/// force but also raises the yaw divisor, so it turns more slowly. Each preset also overwrites
	/// pStartPowerSpeed.
	/// </summary>
	public void ChangeMotor(int selectmotor)
	{
		if (selectmotor == 0) {
			pPowerSpeed = pStartPowerSpeed = 1.75f;
			pPowerRotate = 2.75f;
			pSpeedVisota = 4;
			pMotori01.active = true;
			pMotori02.active = false;
			pMotori03.active = false;
			Audio_Chanel_01.volume = 0.5f;
		} else if (selectmotor == 1) {
			pPowerSpeed = pStartPowerSpeed = 3;
			pPowerRotate = 2.25f;
			pSpeedVisota = 7;
			pMotori01.active = false;
			pMotori02.active = true;
			pMotori03.active = false;
			Audio_Chanel_01.volume = 0.9f;
		} else if (selectmotor == 2) {
			pPowerSpeed = pStartPowerSpeed = 4;
			pPowerRotate = 2;
			pSpeedVisota = 10;
			pMotori01.active = false;
			pMotori02.active = false;
			pMotori03.active = true;
			Audio_Chanel_01.volume = 1.0f;
		}
	}
	
	/// <summary>
	/// FixedUpdate rewrites fieldOfView as 60 plus pFloatFielDOfView on every step, so a value set
	/// here lasts only until the next physics step.
	/// </summary>
	public void camFieldViewCange(System.Object View)
	{
		pMainCam.camera.fieldOfView = System.Convert.ToSingle(View);
	}
	
	/// <summary>
	/// A call is ignored while the bumper is already shown. The bumper lasts sec seconds in all,
	/// and its animation plays in the final 3. While it is active, OnCollisionEnter zeroes the
	/// drone's own damage.
	/// </summary>
	public IEnumerator PickUp_Bumper(int sec)
	{
		if (!ModelBamper.active) {
			ModelBamper.active = true;
			objProjector.SetActiveRecursively(false);
			objProjectorBumper.SetActiveRecursively(true);
			yield return new WaitForSeconds(sec - 3);
			ModelBamper.animation.Play();
			yield return new WaitForSeconds(3);
			ModelBamper.active = false;
			objProjector.SetActiveRecursively(true);
			objProjectorBumper.SetActiveRecursively(false);
		}
	}
	
	public IEnumerator SetSuperSpeed(float time)
	{
		// While pPowerSuperSpeed is true, FixedUpdate widens the field of view toward 90.
		OverlayCamFx.enabled = true;
		OverlayCamFx.animation.Play();
		pPowerSuperSpeed = true;
		// Boosts from the base speed (saved in Start, then set by ChangeMotor), not the current
		// speed, so overlapping calls never stack above 1.5x. Each call still restores that base
		// when its own wait ends, so an earlier call can end a later boost early.
		pPowerSpeed = pStartPowerSpeed * 1.5f;
		Obj_SuperSpeed_Prtcl.SetActiveRecursively(true);
		audio.PlayOneShot(sound_SuperSpeed, 1.0F);
		yield return new WaitForSeconds(time);
		Obj_SuperSpeed_Prtcl.SetActiveRecursively(false);
		OverlayCamFx.animation.Stop();
		OverlayCamFx.enabled = false;
		pPowerSuperSpeed = false;
		pPowerSpeed = pStartPowerSpeed;
	}
	
	/// <summary>
	/// True shows both joysticks. False swaps the right joystick for the tilt control and destroys
	/// Podlojka, which a later call with true does not bring back.
	/// </summary>
	public void SelectTiltControll(System.Object joy)
	{
		if (System.Convert.ToBoolean(joy)) {
			JoystickLeft.SetActiveRecursively(true);
			JoystickRight.SetActiveRecursively(true);
			AccelerRight.SetActiveRecursively(false);
		} else {
			Destroy(Podlojka);
			JoystickLeft.SetActiveRecursively(true);
			JoystickRight.SetActiveRecursively(false);
			AccelerRight.SetActiveRecursively(true);
		}
	}
	
	/// <summary>
	/// Simple control adds a yaw torque alongside each sideways tilt in OnControlPad. Choosing
	/// advanced control destroys AdvadnceRotate for good.
	/// </summary>
	public void SetSimpleControll(System.Object select)
	{
		ifSelectSimpleControl = System.Convert.ToBoolean(select);
		if (System.Convert.ToBoolean(select))
			return;
		Destroy(AdvadnceRotate);
	}

	public void OnTriggerStay(Collider other)
	{
		// Runs on every physics step of overlap, so water sends 100 damage per step.
		if ((other.collider.name == "Daylight Water") || (other.collider.name == "bassein_water")) {
			pParticleFx_Collision_Water.transform.position = this.transform.position;
			pParticleFx_Collision_Water.Play();
			Root_Obj.BroadcastMessage("ApplyDamage", 100);
		}

		if ((ifCamrecScen) && (other.collider.name == "zone")) {
			pRecState++;
			if (pRecState > 30) {
				// The component must sit on the same object, or the text updates below fail.
				FPSPlayerDrone pTempScreen = (FPSPlayerDrone)this.GetComponent(typeof(FPSPlayerDrone));
				pTempScreen.RecStateGUI.text = "" + pRecState;
				pTempScreen.GUI_HighSCore.enabled = true;
				pStep++;
				if (pStep > 2) {
					AudioSource.PlayClipAtPoint(GotScore, this.transform.position);
					pStep = 0;
				}
				// Each step slows time by 0.01 down to about 0.5. OnTriggerExit restores
				// Time.timeScale.
				if (Time.timeScale > 0.5f)
					Time.timeScale -= 0.01f;
				pPitcSlow = 0.4f;
				// 31 is the first step past the threshold, so the slow-motion sound plays once per
				// continuous run.
				if (pRecState == 31)
					AudioSource.PlayClipAtPoint(SlowMo, this.transform.position);
				if (pRecState < 300)
					pTempScreen.GUI_HighSCore.text = "You Need 300 score";
				if (pRecState == 300) {
					pTempScreen.GUI_HighSCore.text = "You dot a HIGH SCORE! - 300";
					AudioSource.PlayClipAtPoint(HighScore, this.transform.position);
				}
				if (pRecState == 500) {
					pTempScreen.GUI_HighSCore.text = "You dot a HIGH SCORE! - 500";
					AudioSource.PlayClipAtPoint(HighScore, this.transform.position);
				}
			}
		}
	}
	
	public void OnTriggerExit(Collider other)
	{
		if ((ifCamrecScen) && (other.collider.name == "zone")) {
			// Leaving the zone resets the score and the slow motion, so a run must be continuous.
			pRecState = 0;
			pPitcSlow = 0;
			Time.timeScale = 1.0f;
		}
	}

	/// <summary>
	/// The damage threshold depends on the collider's name. Axes are tested in the order x, y, z,
	/// and only the first one over the threshold counts. For example, a relative velocity of (1, 4,
	/// 0) against a generic object has a threshold of 0.5: x = 1 wins, so the other object gets 10
	/// and the drone gets 1 × pDemageCoeficient, and the 4 on y is ignored.
	/// </summary>
	public void OnCollisionEnter(Collision collision)
	{
		if (collision.collider) {
			// The approach speed: the body's own velocity is already resolved by the impact.
			Vector3 pVelosity = collision.relativeVelocity;
			pParticleFx_Collision.transform.position = collision.contacts [0].point;
			pParticleFx_Collision.Play();
			if (collision.collider.name == "Terrain")
				pVelocityMax = 3.2f;
			else if (collision.collider.name == "Bot_Drone")
				pVelocityMax = 10.0F;
			else pVelocityMax = 0.5f;
			
			// The bumper spares only the drone; the other collider still receives its damage.
			int damageFactor;
			if (ModelBamper.active)
				damageFactor = 0;
			else damageFactor = 1;
				
			if (Mathf.Abs(pVelosity.x) > pVelocityMax) {
				collision.collider.BroadcastMessage("ApplyDamage", Mathf.Abs(pVelosity.x) * 10, SendMessageOptions.DontRequireReceiver);
				this.BroadcastMessage("ApplyDamage", Mathf.Abs(pVelosity.x) * pDemageCoeficient * damageFactor);
			} else if (Mathf.Abs(pVelosity.y) > pVelocityMax) {
				collision.collider.BroadcastMessage("ApplyDamage", Mathf.Abs(pVelosity.y) * 10, SendMessageOptions.DontRequireReceiver);
				this.BroadcastMessage("ApplyDamage", Mathf.Abs(pVelosity.y) * pDemageCoeficient * damageFactor);
			} else if (Mathf.Abs(pVelosity.z) > pVelocityMax) {
				collision.collider.BroadcastMessage("ApplyDamage", Mathf.Abs(pVelosity.z) * 10, SendMessageOptions.DontRequireReceiver);
				this.BroadcastMessage("ApplyDamage", Mathf.Abs(pVelosity.z) * pDemageCoeficient * damageFactor);
			}
		}
	}

	public void OnRay()
	{
		// Bounds check: the drone detonates above y = 143.5, or outside x from -150 to 600 or z
		// from -300 to 400. Several broken limits each send their own "Detonate".
		float pH = this.transform.position.y + 6.5f;
		
		if(pH > 150)
			this.BroadcastMessage("Detonate");
		
		if (this.transform.position.x < -150) {
			this.BroadcastMessage("Detonate");
		} else if (this.transform.position.x > 600) {
			this.BroadcastMessage("Detonate");
		}
		if (this.transform.position.z < -300) {
			this.BroadcastMessage("Detonate");
		} else if (this.transform.position.z > 400) {
			this.BroadcastMessage("Detonate");
		}
		RaycastHit hit = new RaycastHit();
		Ray ray = new Ray(this.transform.position, -Vector3.up);
		// Within 0.8 units of anything below, an upward acceleration pushes the drone off the
		// ground. When called from FixedUpdate this runs only once per 11 steps, so the push comes
		// as a pulse.
		if (Physics.Raycast(ray, out hit))
			if (hit.distance < 0.8f) {
				this.rigidbody.AddForce(Vector3.up * 30.8f, ForceMode.Acceleration);
				if (pParticleFx_OverLand)
					pParticleFx_OverLand.Play ();
			} else if (pParticleFx_OverLand)
				pParticleFx_OverLand.Pause ();
	}
	
	public void ToRotationDrone(Quaternion rotate)
	{
		this.transform.localRotation = rotate;
	}
	
	public void ToStartposition(Vector3 position)
	{
		this.rigidbody.Sleep();
		this.transform.position = position;
	}
	
	/// <summary>
	/// Going inactive silences only the movement channel; the idle engine clip on channel 1 keeps
	/// playing, and the props keep spinning at half rate.
	/// </summary>
	public void ChangeActive(bool ifactive)
	{
		this.pActive = ifactive;
		if (!(pActive))
			Audio_Chanel_02.Stop();
	}
	
	/// <summary>
	/// OnControlPad overwrites pActiveAcceler from tapCount on every step when accelerJoystick is
	/// set, so this value lasts only until then.
	/// </summary>
	public void ifPressAcceler(bool switchactive)
	{
		if (accelerJoystick)
			this.pActiveAcceler = switchactive;
	}
	
	/// <summary>
	/// Reads three inputs in turn: tilt (when accelerJoystick is set), the move joystick for climb
	/// and yaw, and the rotate joystick for pitch and roll. Push strengths use the lean angles from
	/// the previous step's levelling.
	/// </summary>
	public void OnControlPad()
	{
		pRotateLopast = 30;
		if (accelerJoystick) {
			if (accelerJoystick.tapCount > 0) {
				pActiveAcceler = true;
				pTempPos++;
			} else {
				pActiveAcceler = false;
				pTempPos = 0;
			}
			
			// The baseline is re-sampled while released and through the first four held steps, so
			// it settles at the tilt held on the fourth step.
			if (pTempPos < 5)
				pTempPosStart = new Vector2 (Input.acceleration.x, Input.acceleration.y);
				
			Vector2 pInput = new Vector2 (Input.acceleration.x - pTempPosStart.x, Input.acceleration.y - pTempPosStart.y);
			
			// The scaled values are clamped to 1, and a raw difference must pass 0.1 before it
			// acts. For example, a difference of 0.15 on x gives 0.75 on x.
			Vector2 pInput_X_Y = new Vector2 (Mathf.Abs (pInput.x) * 5, Mathf.Abs (pInput.y) * 4);
			if (pInput_X_Y.x > 1.0f)
				pInput_X_Y.x = 1.0f;
			if (pInput_X_Y.y > 1.0f)
				pInput_X_Y.y = 1.0f;
			if (((pInput_X_Y.y > 0) || (pInput_X_Y.x > 0)) && (pActiveAcceler)) {
					if (pInput.y > 0) {
						if (pInput.y > 0.1f) {
							// The push size follows the current lean: a 14° roll with pPowerSpeed
							// 3 gives 14 / 7 × 3 = 6.
							this.rigidbody.AddForce ((this.rigidbody.transform.position - obj_vector_x.transform.position).normalized * (pTempNaklonY / 7 * pPowerSpeed));
							this.rigidbody.AddRelativeTorque (Vector3.forward * -pInput_X_Y.y / 17);
							pNaklon = true;
						}
					} else {
						if (pInput.y < -0.1f) {
							this.rigidbody.AddForce ((obj_vector_x.transform.position - this.rigidbody.transform.position).normalized * (pTempNaklonY / 7 * pPowerSpeed));
							this.rigidbody.AddRelativeTorque (Vector3.forward * pInput_X_Y.y / 17);
							pNaklon = true;
						}
					}
					if (pInput.x > 0) {
						if (pInput.x > 0.1f) {
							this.rigidbody.AddForce ((obj_vector_y.transform.position - this.rigidbody.transform.position).normalized * (pTempNaklonX / 7 * pPowerSpeed));
							this.rigidbody.AddRelativeTorque (Vector3.right * -pInput_X_Y.x / 13);
							if (ifSelectSimpleControl)
								this.rigidbody.AddRelativeTorque (Vector3.up * pInput_X_Y.x / 9);
							pNaklon = true;
						}
					} else {
						if (pInput.x < -0.1f) {
							this.rigidbody.AddForce ((this.rigidbody.transform.position - obj_vector_y.transform.position).normalized * (pTempNaklonX / 7 * pPowerSpeed));
							this.rigidbody.AddRelativeTorque (Vector3.right * pInput_X_Y.x / 13);
							if (ifSelectSimpleControl)
								this.rigidbody.AddRelativeTorque (Vector3.up * -pInput_X_Y.x / 9);
							pNaklon = true;
						}
					}
				} else
					pNaklon = false;
		}
		
		// Acts only when both axes are nonzero. Climb needs |y| above 0.5, so y between 0.01 and
		// 0.5 does nothing.
		Vector2 pMove = new Vector2 (Mathf.Abs (moveJoystick.position.x), Mathf.Abs (moveJoystick.position.y));
		if ((pMove.y > 0) && (pMove.x > 0)) {
			if (moveJoystick.position.y > 0.01f) {
				if (moveJoystick.position.y > 0.5f) {
					// For example, y = 0.8 with the third motor (pSpeedVisota 10) adds 8 on top of
					// the constant lift.
					this.rigidbody.AddForce (Vector3.up * pMove.y * pSpeedVisota);
					pUpDown = true;
					pRotateLopast = 40;
				}
			} else if (moveJoystick.position.y < -0.5f) {
				this.rigidbody.AddForce (Vector3.up * -pMove.y * pSpeedVisota);
				pUpDown = true;
				pRotateLopast = 25;
			}
			if (moveJoystick.position.x > 0.01f) {
				// Yaw torque is |x| / pPowerRotate, so x = 1 with the first motor gives 1 / 2.75 ≈
				// 0.36.
				this.rigidbody.AddRelativeTorque (Vector3.up * pMove.x / pPowerRotate);
				pRotate = true;
				pRotateLopast = 40;
			} else {
				pRotateLopast = 40;
				pRotate = true;
				this.rigidbody.AddRelativeTorque (Vector3.up * -pMove.x / pPowerRotate);
			}
		} else {
			pUpDown = false;
			pRotate = false;
		}
		
		// Tilt torque is always applied. The sideways push is added only when the previous step's
		// lean flag is on the matching side. Roll acts for any y; pitch needs |x| above 0.5.
		if (rotateJoystick) {
			Vector2 pRotateDron = new Vector2 (Mathf.Abs (rotateJoystick.position.x), Mathf.Abs (rotateJoystick.position.y));
			if ((pRotateDron.y > 0) && (pRotateDron.x > 0)) {
				if (rotateJoystick.position.y > 0.01f) {
					if (!pNaklon_Y)
						this.rigidbody.AddForce ((this.rigidbody.transform.position - obj_vector_x.transform.position).normalized * (pTempNaklonY / 7 * pPowerSpeed));
					this.rigidbody.AddRelativeTorque (Vector3.forward * -pRotateDron.y / 17);
					pNaklon = true;
				} else {
					if (pNaklon_Y)
						this.rigidbody.AddForce ((obj_vector_x.transform.position - this.rigidbody.transform.position).normalized * (pTempNaklonY / 7 * pPowerSpeed));
					this.rigidbody.AddRelativeTorque (Vector3.forward * pRotateDron.y / 17);
					pNaklon = true;
				}
				if (rotateJoystick.position.x > 0.1f) {
					if (rotateJoystick.position.x > 0.5f) {
						if (!pNaklon_X)
							this.rigidbody.AddForce ((obj_vector_y.transform.position - this.rigidbody.transform.position).normalized * (pTempNaklonX / 7 * pPowerSpeed));
						this.rigidbody.AddRelativeTorque (Vector3.right * -pRotateDron.x / 16);
						if (ifSelectSimpleControl)
							this.rigidbody.AddRelativeTorque (Vector3.up * pRotateDron.x / 9);
						pNaklon = true;
					}
				} else if (rotateJoystick.position.x < -0.5f) {
					if (pNaklon_X)
						this.rigidbody.AddForce ((this.rigidbody.transform.position - obj_vector_y.transform.position).normalized * (pTempNaklonX / 7 * pPowerSpeed));
					this.rigidbody.AddRelativeTorque (Vector3.right * pRotateDron.x / 16);
					if (ifSelectSimpleControl)
						this.rigidbody.AddRelativeTorque (Vector3.up * -pRotateDron.x / 9);
					pNaklon = true;
				}
			} else if (!accelerJoystick)
				pNaklon = false;
		} else
			pNaklon = false;
	}
	
	public void FixedUpdate()
	{
		pTime++;
		if ((pTime > 10) && (pActive)) {
			SpeedFX();
			OnRay();
			pTime = 0;
		}
		
		// Boost widens the view by 0.8 × (90 − fov) / 10 per step; from 60 that is +2.4. Without
		// boost the offset shrinks by 1/60 of itself per step; an offset of 30 loses 0.5.
		if (pPowerSuperSpeed) {
			if (pMainCam.camera.fieldOfView < 90)
				pFloatFielDOfView += 0.8f * ((90 - pMainCam.camera.fieldOfView) / 10);
		} else if (pMainCam.camera.fieldOfView > 60)
			pFloatFielDOfView -= 0.5f * (pFloatFielDOfView / 30);
		pMainCam.camera.fieldOfView = 60 + pFloatFielDOfView;
		
		if (pActive) {
			OnControlPad();
			
			// All eight flag combinations are covered: any climb picks the up sound, yaw without
			// climb picks the rotate sound, tilt alone picks the forward sound, and no input picks
			// the hover sound and sets ifStabil.
			if ((pUpDown) && (pNaklon) && (pRotate)) {
				Audio_Chanel_02.clip = SoundEngine_Up;
				Audio_Chanel_01.pitch = 1.3f;
				Audio_Chanel_02.volume = 0.7f;
				ifStabil = false;
			} else if ((!pUpDown) && (pNaklon) && (pRotate)) {
				Audio_Chanel_02.clip  = SoundEngine_Rot;
				Audio_Chanel_01.pitch = 1.2f;
				Audio_Chanel_02.volume = 0.4f;
				ifStabil = false;
			} else if ((pUpDown) && (!pNaklon) && (pRotate)) {
				Audio_Chanel_02.clip = SoundEngine_Up;
				Audio_Chanel_01.pitch = 1.3f;
				Audio_Chanel_02.volume = 0.7f;
				ifStabil = false;
			} else if ((pUpDown) && (pNaklon) && (!pRotate)) {
				Audio_Chanel_02.clip = SoundEngine_Up;
				Audio_Chanel_01.pitch = 1.3f;
				Audio_Chanel_02.volume = 0.7f;
				ifStabil = false;
			} else if ((pUpDown) && (!pNaklon) && (!pRotate)) {
				Audio_Chanel_02.clip = SoundEngine_Up;
				Audio_Chanel_01.pitch = 1.3f;
				Audio_Chanel_02.volume = 0.7f;
				ifStabil = false;
			} else if ((!pUpDown) && (!pNaklon) && (pRotate)) {
				Audio_Chanel_02.clip = SoundEngine_Rot;
				Audio_Chanel_01.pitch = 1.2f;
				Audio_Chanel_02.volume = 0.4f;
				 ifStabil = false;
			} else if ((!pUpDown) && (pNaklon) && (!pRotate)) {
				Audio_Chanel_02.clip = SoundEngine_Forw;
				Audio_Chanel_01.pitch = 1.1f;
				Audio_Chanel_02.volume = 0.5f;
				 ifStabil = false;
			} else if ((!pUpDown) && (!pNaklon) && (!pRotate)) {
				Audio_Chanel_02.clip = SoundEngine_Air;
				Audio_Chanel_02.volume = 0.4f;
				Audio_Chanel_01.pitch = 1.0f;
				 ifStabil = true;
			}
			if (!(Audio_Chanel_02.isPlaying)) {
				Audio_Chanel_02.Play();
				Audio_Chanel_02.loop = true;
			}
			// A constant upward push on every active step; the vertical joystick force adds to or
			// subtracts from it.
			this.rigidbody.AddForce (Vector3.up * 9.8f);
			// Diagonal props turn in opposite directions. With the always-on half turn below,
			// active props spin at 1.5 × pRotateLopast.
			prop_FL.transform.Rotate (Vector3.forward, pRotateLopast, Space.Self);
			prop_FR.transform.Rotate (Vector3.forward, -pRotateLopast, Space.Self);
			prop_RL.transform.Rotate (Vector3.forward, -pRotateLopast, Space.Self);
			prop_RR.transform.Rotate (Vector3.forward, pRotateLopast, Space.Self);
			
			// Euler angles are in the range 0 to 360. Values from 80 to 90 and from 270 to 280
			// mean a near-vertical flip, which destroys the drone.
			pX = this.transform.localEulerAngles.x;
			pY = this.transform.localEulerAngles.z;
			
			if ((pX < 280) && (pX > 270))
				this.BroadcastMessage("Detonate");
			else if ((pX < 90) && (pX > 80))
				this.BroadcastMessage("Detonate");
				
			if ((pY < 280) && (pY > 270))
				this.BroadcastMessage("Detonate");
			else if ((pY < 90) && (pY > 80))
				this.BroadcastMessage("Detonate");
			
			
			// Torque back toward level is proportional to the angle, outside a ±3° band. Angles
			// past 177 are wrapped, so 350 becomes 10 and gives +10 / pStabilize. Inside the band
			// pTempNaklonX keeps its last value.
			if ((pX > 3) && (pX < 177)) {
				pTempNaklonX = pX;
				this.rigidbody.AddRelativeTorque (Vector3.right * -pTempNaklonX / pStabilize);
				pNaklon_X = true;
			}
			if ((pX < 357) && (pX > 177)) {
				pTempNaklonX = Mathf.Abs (pX - 360);
				this.rigidbody.AddRelativeTorque (Vector3.right * pTempNaklonX / pStabilize);
				pNaklon_X = false;
			}
			if ((pY > 3) && (pY < 177)) {
				pTempNaklonY = pY;
				this.rigidbody.AddRelativeTorque (Vector3.forward * -pTempNaklonY /pStabilize);
				pNaklon_Y = true;
			}
			if ((pY < 357) && (pY > 177)) {
				pTempNaklonY = Mathf.Abs (pY - 360);
				this.rigidbody.AddRelativeTorque (Vector3.forward * pTempNaklonY / pStabilize);
				pNaklon_Y = false;
			}
		}
		// Runs even while inactive, so the props keep turning at half of the last pRotateLopast.
		prop_FL.transform.Rotate (Vector3.forward, pRotateLopast / 2, Space.Self);
		prop_FR.transform.Rotate (Vector3.forward, -pRotateLopast / 2, Space.Self);
		prop_RL.transform.Rotate (Vector3.forward, -pRotateLopast / 2, Space.Self);
		prop_RR.transform.Rotate (Vector3.forward, pRotateLopast / 2, Space.Self);
	}
}
