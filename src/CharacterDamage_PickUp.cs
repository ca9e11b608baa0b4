/*
 * Runs mission pickups and checkpoints that react to the object named Drone. A trigger hit by the
 * Drone, or enough damage on a non-checkpoint, starts the Detonate coroutine. A start pickup picks
 * the mission mode, sends the Drone its goal, time and start pose, and heals it, then waits three
 * seconds. Every pickup then sends a score, resets its hit points and can play a sound. A finish
 * pickup also unlocks levels and ends the mission or game. Then it hides itself, shows nextObject
 * and retargets the compass.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CharacterDamage_PickUp : MonoBehaviour
{

	public	float		hitPoints	;
	private	float		hitPointsStart	;
	public	Transform 	deadFx, deadFx2;
	public	AudioClip	dieSound;
	public	GameObject	nextObject;
	private	GameObject	targetObject;
	public	bool		ifStart;
	public	bool		ifFinish;
	public	Transform EndMissionPos;
	public int pTimeMission;
	public Transform	StartTransformObj;
	public	GameObject	PeopleObj;
	public	int	PeopleAnimSel;
	public	bool	ifCheckPoint;
	public int	pCurrentMission	;
	public	GameObject	MissionLodkaObj;
	private	int	pTime;
	public	bool	ifDontCheckpoint;
	
	
	public	void	Start ()
	{
		pTime = 0;
		// Kept so Detonate can restore the pickup and score non-checkpoints with the starting
		// value.
		hitPointsStart = hitPoints;
		// Detonate, addHitPoints and Update all act on this Drone found by name.
		targetObject = GameObject.Find("Drone");
	}
	
	
	public	void	ApplyDamage (float damage) {
		// Checkpoints ignore damage and only fire through the trigger.
		if (!ifCheckPoint)
		{
			if (hitPoints <= 0)
				return;
			
			hitPoints -= damage;
			if (hitPoints <= 0)
				StartCoroutine(Detonate());
		}
	}
	
	public	void	OnTriggerEnter (Collider col){
		if (col.name=="Drone")
			StartCoroutine(Detonate());	
	}
	
	public void addHitPoints(int Hits){
		FPSPlayerDrone DroneObj = (FPSPlayerDrone) targetObject.GetComponent(typeof(FPSPlayerDrone));
		// Adds Hits and then caps at the maximum, e.g. 30 plus 100 with a maximum of 100 gives
		// 100.
		if(DroneObj.hitPoints<=DroneObj.maximumHitPoints){
			DroneObj.hitPoints = DroneObj.hitPoints+Hits;
			DroneObj.hitPoints = Mathf.Min(DroneObj.hitPoints, DroneObj.maximumHitPoints);
		}
	}
	
	public	IEnumerator	Detonate ()
	{
		// Horizontal speed, truncated: velocity (3.5, 0, -2.2) gives 5.7, then 5.
		int pVelComp = (int) (Mathf.Abs(targetObject.rigidbody.velocity.x)+Mathf.Abs(targetObject.rigidbody.velocity.z));

		targetObject.BroadcastMessage("ShakeCam");
		targetObject.BroadcastMessage("ApplyCameraFX2");
		
		if(ifStart){
			Mission_01 TempMission_01 = (Mission_01) targetObject.GetComponent(typeof(Mission_01));
			Mission_02 TempMission_02 = (Mission_02) targetObject.GetComponent(typeof(Mission_02));
			
			if(MissionLodkaObj == null){
				TempMission_01.enabled = true;
				TempMission_02.enabled = false;
				
				// For MotorSelectCurrent 0, 1 or 2 the value is multiplied by 60, e.g. 3 becomes
				// 180; any other value leaves it unchanged.
				if(PlayerPrefs.GetInt("MotorSelectCurrent") == 0)pTimeMission = pTimeMission*60;
				else if(PlayerPrefs.GetInt("MotorSelectCurrent") == 1) pTimeMission = pTimeMission*60;
				else if(PlayerPrefs.GetInt("MotorSelectCurrent") == 2) pTimeMission = pTimeMission*60;
				
			}
			else{
				TempMission_01.enabled = false;
				TempMission_02.enabled = true;
				
				targetObject.BroadcastMessage("setTargetLodka", MissionLodkaObj ,SendMessageOptions.DontRequireReceiver);	
				
			}
			
			targetObject.BroadcastMessage("setEndPosition", EndMissionPos.position, SendMessageOptions.DontRequireReceiver);	
	
			targetObject.BroadcastMessage("other_Check_Hide", pCurrentMission, SendMessageOptions.DontRequireReceiver);	
			targetObject.BroadcastMessage("setTimeMission", pTimeMission);		
			targetObject.BroadcastMessage("RotateDrone", StartTransformObj.rotation, SendMessageOptions.DontRequireReceiver);
			targetObject.BroadcastMessage("StartMission", StartTransformObj.position, SendMessageOptions.DontRequireReceiver);
			addHitPoints(100);
			// The start sequence pauses here before scoring and hiding the pickup.
			yield return new WaitForSeconds (3);	
		}
		
		
		// A checkpoint scores remaining hit points times speed, e.g. 10 times 5 is 50; other
		// pickups score their starting hit points.
		if(ifCheckPoint){
			if (targetObject)
				targetObject.BroadcastMessage("AplyGuiScore", (hitPoints*pVelComp));
		}else{
			if (targetObject)
				targetObject.BroadcastMessage("AplyGuiScore", hitPointsStart);
		}
		
		// The restore lets the same pickup be damaged again after it is reactivated.
		hitPoints = hitPointsStart;
				
		if (dieSound && targetObject)
			targetObject.audio.PlayOneShot(dieSound, 1);

		if(ifFinish){
			// Only ever raises EnabledLevels, e.g. finishing mission 3 makes it at least 5.
			if(PlayerPrefs.GetInt("EnabledLevels")<pCurrentMission+2)
				PlayerPrefs.SetInt("EnabledLevels", pCurrentMission+2);
				
			int ptempLevel = PlayerPrefs.GetInt("CurrentSelectLevel");
			PlayerPrefs.SetInt("CurrentSelectLevel", ptempLevel+1);
			
			// Mission 7 is treated as the last one and ends the game.
			if(pCurrentMission==7)targetObject.BroadcastMessage("GameOver", SendMessageOptions.DontRequireReceiver);
			else targetObject.BroadcastMessage("EndMission", SendMessageOptions.DontRequireReceiver);
			addHitPoints(100);
		}

		// No yield follows, so the remaining steps still run in this call.
		gameObject.SetActiveRecursively(false);
		
		if (nextObject){
			nextObject.SetActiveRecursively(true);
			if (deadFx){
				Instantiate(deadFx,nextObject.transform.position,nextObject.transform.rotation);
				if (deadFx2){
					// The second effect spawns only when the first is set, at this pickup's
					// position.
					Instantiate(deadFx2,transform.position,nextObject.transform.rotation);
				}
			}
			
			// The compass points at the next object unless this pickup opts out, which disables
			// the compass instead.
			if(!ifDontCheckpoint){
				if (targetObject)
					targetObject.BroadcastMessage("changeTargetCompass",nextObject.transform.position, SendMessageOptions.DontRequireReceiver);
			}else{
				if (targetObject)
					targetObject.BroadcastMessage("CompassEnabled",false, SendMessageOptions.DontRequireReceiver);
			}
		}
		
		if (PeopleObj)
			PeopleObj.SendMessage("Anim_People", PeopleAnimSel); 
		
		
	}
	
	public void Update () {
		// Checkpoints spin half a degree per frame about their local forward axis; other pickups
		// face the Drone.
		if(gameObject.active){
			if(ifCheckPoint){
				transform.Rotate(Vector3.forward, 0.5f, Space.Self);
				
			}else{
				if (targetObject)
					transform.LookAt(targetObject.transform);
			}
		}
		
	}
	
}
