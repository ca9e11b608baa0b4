/*
 * These tests build small scenes from bare GameObjects, set the fields of the components under
 * test, and advance PlayerLoop frames to check weapons, damage and respawn, enemy movement and
 * animation, scenery effects and the network spawn. The helpers create positioned objects, child
 * objects and prefabs, compare vectors within 1e-3, and capture console output. Random.seed is
 * fixed wherever the result depends on a random draw. The frame counts in the assertions bracket
 * each timed delay: the spin and FPS tests both fit fifty frames to a second.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;
using Random = UnityEngine.Random;

namespace Game.Tests
{
	// Weapons, targets, enemies, scenery and the network spawn.
	public class WorldTests : GameTest
	{
		static GameObject Make(string name, Vector3 position)
		{
			var go = new GameObject(name);
			go.transform.position = position;
			return go;
		}

		static GameObject Child(GameObject parent, string name)
		{
			var go = new GameObject(name);
			go.transform.parent = parent.transform;
			return go;
		}

		/// <summary>
		/// Instantiating a registered prefab gives a clone named after it plus "(Clone)", and the
		/// tests find clones by that name.
		/// </summary>
		static GameObject Prefab(string name)
		{
			var go = new GameObject(name);
			PlayerLoop.MakePrefab(go);
			return go;
		}

		static AnimationClip Clip(float length) { return new AnimationClip { length = length }; }

		static void Near(Vector3 expected, Vector3 actual)
		{
			// The message prints both vectors, so a failure shows how far apart they are.
			Assert.True(Vector3.Distance(expected, actual) < 1e-3f, "expected " + expected + ", got " + actual);
		}

		static string Output(Action act)
		{
			// The old writer is restored in the finally block, so an exception inside act still
			// leaves the console as it was.
			TextWriter old = Console.Out;
			var log = new StringWriter();
			Console.SetOut(log);
			try { act(); }
			finally { Console.SetOut(old); }
			return log.ToString();
		}

		// ---- Weapons ----

		PlayerWeapons Weapons(out MachineGun gun)
		{
			// Child order matters here: MachineGun is child 0 and RocketLauncher is child 1, which
			// the tests reach through GetChild(1). Ten bullets make a single shot visible as a
			// count of 9.
			var weapons = new GameObject("Weapons").AddComponent<PlayerWeapons>();
			weapons.ButtonFire = new GameObject("ButtonFire");
			weapons.aim_Mashine = new GameObject("AimMashine");
			weapons.aim_Rocket = new GameObject("AimRocket");
			gun = Child(weapons.gameObject, "MachineGun").AddComponent<MachineGun>();
			gun.rootObj = weapons.gameObject;
			gun.bulletsLeft = 10;
			Child(weapons.gameObject, "RocketLauncher");
			return weapons;
		}

		[Fact]
		public void UnlockedWeaponIsSelectedAndSpaceFiresIt()
		{
			// Owning the Marker makes the gun the weapon chosen on the first frame. That frame
			// turns on the gun, the fire button and the gun's aim, and turns off the launcher
			// child and its aim.
			PlayerPrefs.SetInt("WeaponMarker", 1);
			PlayerWeapons weapons = Weapons(out MachineGun gun);
			PlayerLoop.Frame();
			Assert.True(gun.gameObject.active);
			Assert.False(weapons.transform.GetChild(1).gameObject.active);
			Assert.True(weapons.ButtonFire.active);
			Assert.True(weapons.aim_Mashine.active);
			Assert.False(weapons.aim_Rocket.active);
			// Holding space for one frame fires exactly one bullet.
			Input.keys.Add("space");
			PlayerLoop.Frame();
			Assert.Equal(9, gun.bulletsLeft);
		}

		[Fact]
		public void LockedWeaponSwitchesOffFireButtonAndAims()
		{
			PlayerPrefs.SetInt("WeaponMarker", 1);
			PlayerWeapons weapons = Weapons(out MachineGun gun);
			PlayerLoop.Frame();
			// Selecting index 1 picks the launcher, which is not owned because WeaponPitard is
			// unset. Both weapon children, the fire button and both aims go off, and space then
			// fires nothing.
			weapons.SendMessage("SelectWeapon", 1);
			Assert.False(weapons.transform.GetChild(1).gameObject.active);
			Assert.False(gun.gameObject.active);
			Assert.False(weapons.ButtonFire.active);
			Assert.False(weapons.aim_Mashine.active);
			Assert.False(weapons.aim_Rocket.active);
			Input.keys.Add("space");
			PlayerLoop.Frame();
			Assert.Equal(10, gun.bulletsLeft);
		}

		[Fact]
		public void MachineGunShotDamagesTargetAndEmptyClipFiresNothing()
		{
			var gun = new GameObject("MachineGun").AddComponent<MachineGun>();
			gun.rootObj = gun.gameObject;
			gun.bulletsLeft = 1;
			// The target sits 10 units ahead on z, and one hit takes 5 points from its 100.
			var target = Make("Mishen", new Vector3(0, 0, 10));
			target.AddComponent<BoxCollider>();
			var health = target.AddComponent<CharacterDamage1>();
			PlayerLoop.Frame();
			gun.SendMessage("Fire");
			Assert.Equal(95f, health.hitPoints);
			Assert.Equal(0, gun.bulletsLeft);
			// With the clip at 0, Fire leaves both the ammunition and the target untouched.
			PlayerLoop.Frame();
			gun.SendMessage("Fire");
			Assert.Equal(95f, health.hitPoints);
			// With hit particles the damage waits on the distance, but the bullet is spent at once.
			gun.hitParticles = new GameObject("Hits").AddComponent<ParticleSystem>();
			gun.bulletsLeft = 1;
			// Ten Fire calls across ten frames spend the single loaded bullet on the first call;
			// the delayed hit then takes the target from 95 to 90.
			for (int i = 0; i < 10; i++)
			{
				PlayerLoop.Frame();
				gun.SendMessage("Fire");
			}
			Assert.Equal(90f, health.hitPoints);
		}

		[Fact]
		public void MachineGunReloadRefillsAfterReloadTimeOnlyWhileClipsRemain()
		{
			// With no settings changed, the gun starts with no bullets. A reload fills 30 bullets
			// after more than 20 frames and uses the only clip, so a second reload has nothing to
			// draw from.
			var gun = new GameObject("MachineGun").AddComponent<MachineGun>();
			PlayerLoop.Frame();
			gun.SendMessage("Reload");
			PlayerLoop.Frames(20);
			Assert.Equal(0, gun.bulletsLeft);
			PlayerLoop.Frames(10);
			Assert.Equal(30, gun.bulletsLeft);
			Assert.Equal(0, gun.clips);
			gun.bulletsLeft = 0;
			gun.SendMessage("Reload");
			PlayerLoop.Frames(30);
			Assert.Equal(0, gun.bulletsLeft);
		}

		RocketLauncher1 Launcher()
		{
			// The drone gets a collider as the launcher's root. The rocket prefab has gravity off,
			// so a fired clone keeps exactly the velocity it was given.
			var drone = new GameObject("Drone");
			drone.AddComponent<BoxCollider>();
			var launcher = Child(drone, "RocketLauncher").AddComponent<RocketLauncher1>();
			var rocket = new GameObject("Rocket");
			rocket.AddComponent<BoxCollider>();
			launcher.projectile = rocket.AddComponent<Rigidbody>();
			launcher.projectile.useGravity = false;
			PlayerLoop.MakePrefab(rocket);
			PlayerLoop.Frame();
			return launcher;
		}

		[Fact]
		public void RocketLauncherShootsProjectileAlongItsForward()
		{
			RocketLauncher1 launcher = Launcher();
			// Turning the root 90 degrees about y points forward along +x. The clone's velocity of
			// 20 along x, and ammunition falling from 20 to 19, show the launcher's defaults.
			launcher.transform.root.rotation = Quaternion.Euler(0, 90, 0);
			launcher.SendMessage("Fire");
			GameObject rocket = GameObject.Find("Rocket(Clone)");
			Near(new Vector3(20, 0, 0), rocket.rigidbody.velocity);
			Assert.Equal(19, launcher.ammoCount);
		}

		[Fact]
		public void RocketLauncherWaitsReloadTimeAndRunsOutOfAmmo()
		{
			RocketLauncher1 launcher = Launcher();
			launcher.ammoCount = 2;
			launcher.SendMessage("Fire");
			// Each clone is renamed right after it is found, so the next Find only sees a new
			// rocket.
			GameObject.Find("Rocket(Clone)").name = "First";
			// A second Fire in the same frame is refused while the launcher reloads, but after 30
			// frames it fires again. With the count at 0, Fire creates nothing more.
			launcher.SendMessage("Fire");
			Assert.Null(GameObject.Find("Rocket(Clone)"));
			PlayerLoop.Frames(30);
			launcher.SendMessage("Fire");
			GameObject.Find("Rocket(Clone)").name = "Second";
			PlayerLoop.Frames(30);
			launcher.SendMessage("Fire");
			Assert.Null(GameObject.Find("Rocket(Clone)"));
			Assert.Equal(0, launcher.ammoCount);
		}

		[Fact]
		public void RocketRemovesItselfAfterTimeOut()
		{
			var rocket = new GameObject("Rocket").AddComponent<Rocket>();
			rocket.rigidbody.useGravity = false;
			// A timeOut of 1 keeps the rocket alive past 46 frames, and it is gone by 56.
			rocket.timeOut = 1;
			PlayerLoop.Frames(46);
			Assert.True(rocket.gameObject);
			PlayerLoop.Frames(10);
			Assert.False(rocket.gameObject);
		}

		[Fact]
		public void RocketHitSpawnsItsExplosionAndDies()
		{
			// The seed fixes which of the three explosions is chosen, and pRandomFire records that
			// choice for the lookup.
			Random.seed = 7;
			var rocket = new GameObject("Rocket").AddComponent<Rocket>();
			rocket.rigidbody.useGravity = false;
			rocket.gameObject.AddComponent<BoxCollider>();
			rocket.explosion = Prefab("Boom1");
			rocket.explosion_2 = Prefab("Boom2");
			rocket.explosion_3 = Prefab("Boom3");
			Make("Wall", new Vector3(0, 0, 0.8f)).AddComponent<BoxCollider>();
			PlayerLoop.Frame();
			Assert.False(rocket.gameObject);
			GameObject boom = GameObject.Find("Boom" + rocket.pRandomFire + "(Clone)");
			// The wall's centre is at z 0.8. The explosion appears at 0.3, half a unit in front of
			// it, which is the near face of a unit box.
			Near(new Vector3(0, 0, 0.3f), boom.transform.position);
		}

		[Fact]
		public void ExplosionDamageFallsOffWithDistanceAndExplosionGoesAway()
		{
			// Half sits 3 units from the origin and drops to 50 hit points, while Edge sits 4.5
			// away and drops to 80. A single frame applies both results, and the spawned object
			// remains after 96 frames and is gone by 106.
			var half = Make("Half", new Vector3(3, 0, 0));
			half.AddComponent<BoxCollider>();
			var near = half.AddComponent<CharacterDamage1>();
			var edge = Make("Edge", new Vector3(0, 0, -4.5f));
			edge.AddComponent<BoxCollider>();
			var far = edge.AddComponent<CharacterDamage1>();
			var blast = new GameObject("Explosion").AddComponent<bb>();
			PlayerLoop.Frame();
			Assert.Equal(50f, near.hitPoints, 3);
			Assert.Equal(80f, far.hitPoints, 3);
			PlayerLoop.Frames(95);
			Assert.True(blast.gameObject);
			PlayerLoop.Frames(10);
			Assert.False(blast.gameObject);
		}

		// ---- Targets ----

		[Fact]
		public void KilledCharacterIsReplacedByRagdollInItsPose()
		{
			// The ragdoll prefab's Arm has a different local position from the soldier's. Matching
			// world positions after death show that the clone copies the pose of each child, not
			// just the root.
			var soldier = Make("Soldier", new Vector3(1, 2, 3));
			soldier.transform.rotation = Quaternion.Euler(0, 45, 0);
			Child(soldier, "Arm").transform.localPosition = new Vector3(1, 0, 0);
			var body = soldier.AddComponent<CharacterDamage1>();
			var ragdoll = Prefab("Ragdoll");
			Child(ragdoll, "Arm").transform.localPosition = new Vector3(0, 5, 0);
			body.deadReplacement = ragdoll.transform;
			PlayerLoop.Frame();
			soldier.SendMessage("ApplyDamage", 100f);
			// The soldier still exists in the frame it dies and is destroyed on the next one.
			Assert.True(soldier);
			Transform dead = GameObject.Find("Ragdoll(Clone)").transform;
			Near(new Vector3(1, 2, 3), dead.position);
			Assert.Equal(45f, dead.eulerAngles.y, 2);
			Near(soldier.transform.Find("Arm").position, dead.Find("Arm").position);
			PlayerLoop.Frame();
			Assert.False(soldier);
		}

		[Fact]
		public void DeadCharacterIgnoresFurtherHits()
		{
			var body = new GameObject("Soldier").AddComponent<CharacterDamage1>();
			body.deadReplacement = Prefab("Ragdoll").transform;
			body.SendMessage("ApplyDamage", 100f);
			GameObject.Find("Ragdoll(Clone)").name = "First";
			// Once hitPoints reach 0, further damage spawns no second ragdoll.
			body.SendMessage("ApplyDamage", 100f);
			Assert.Equal(0f, body.hitPoints);
			Assert.Null(GameObject.Find("Ragdoll(Clone)"));
		}

		[Fact]
		public void BikeRiderDeathCostsTheDroneHundredPoints()
		{
			var drone = new GameObject("Drone").AddComponent<FPSPlayerDrone>();
			var rider = new GameObject("QuadroCycle").AddComponent<CharacterDamage_bike>();
			PlayerLoop.Frame();
			// One hit of 60 leaves the rider alive, and the second kills it, costing the drone's
			// score 100.
			rider.SendMessage("ApplyDamage", 60f);
			Assert.Equal(0f, drone.currentScore);
			rider.SendMessage("ApplyDamage", 60f);
			Assert.Equal(-100f, drone.currentScore);
			PlayerLoop.Frame();
			Assert.False(rider.gameObject);
		}

		[Fact]
		public void RespawnTargetComesBackWithFullHitPoints()
		{
			// After death the target keeps 0 hit points for more than 10 frames, then comes back
			// with 100 within 12 frames; the object itself is never destroyed.
			var target = new GameObject("Mishen").AddComponent<CharacterDamage_Respawn>();
			target.deadReplacement = Prefab("Ragdoll").transform;
			PlayerLoop.Frame();
			target.SendMessage("ApplyDamage", 100f);
			Assert.True(GameObject.Find("Ragdoll(Clone)"));
			PlayerLoop.Frames(10);
			Assert.Equal(0f, target.hitPoints);
			PlayerLoop.Frames(2);
			Assert.True(target);
			Assert.Equal(100f, target.hitPoints);
		}

		[Fact]
		public void AutodestructRemovesObjectAfterItsTime()
		{
			var go = new GameObject("Debris");
			// A value of 2 outlives 96 frames but not 106.
			go.AddComponent<Autodestruct>().TimeDestrucy = 2;
			PlayerLoop.Frames(95);
			Assert.True(go);
			PlayerLoop.Frames(10);
			Assert.False(go);
		}

		[Fact]
		public void RandomPositionMovesToOneOfItsPoints()
		{
			Random.seed = 3;
			var mover = Make("Target", new Vector3(-9, -9, -9)).AddComponent<Random_position>();
			var points = new Transform[5];
			// The points sit at x 1, 11, 21, 31 and 41, all away from the start at -9, so the
			// assertion only passes if the mover jumped to one of them.
			for (int i = 0; i < 5; i++) points[i] = Make("Point" + i, new Vector3(i * 10 + 1, 0, 0)).transform;
			mover.pRandTransform_01 = points[0];
			mover.pRandTransform_02 = points[1];
			mover.pRandTransform_03 = points[2];
			mover.pRandTransform_04 = points[3];
			mover.pRandTransform_05 = points[4];
			PlayerLoop.Frame();
			Assert.Contains(points, p => p.position == mover.transform.position);
		}

		// ---- Enemies ----

		AI_NAV_Zomb Zombie(Vector3 position, out FPSPlayer player)
		{
			// The tag lets the zombie find this object as the player. The attack clip is five
			// times as long as the others.
			var p = new GameObject("Player");
			p.tag = "Player";
			player = p.AddComponent<FPSPlayer>();
			var zombie = Make("Zombie", position);
			zombie.AddComponent<Animation>();
			zombie.AddComponent<NavMeshAgent>();
			var ai = zombie.AddComponent<AI_NAV_Zomb>();
			ai.idleAnimation = Clip(1);
			ai.walkAnimation = Clip(1);
			ai.attackAnimation = Clip(5);
			return ai;
		}

		[Fact]
		public void ZombieSeeingPlayerWalksTowardHim()
		{
			// At 20 units the zombie walks 0.7 units in 10 frames. At 40 it idles in place, so its
			// reach lies between those two distances.
			AI_NAV_Zomb ai = Zombie(new Vector3(0, 0, 20), out FPSPlayer player);
			PlayerLoop.Frames(10);
			Assert.True(ai.GetComponent<NavMeshAgent>().enabled);
			Assert.True(ai.animation["walk"].enabled);
			Assert.Equal(20f - 0.7f, ai.transform.position.z, 3);
			ai.transform.position = new Vector3(0, 0, 40);
			PlayerLoop.Frames(10);
			Assert.True(ai.animation["idle"].enabled);
			Assert.Equal(40f, ai.transform.position.z, 3);
		}

		[Fact]
		public void ZombieHitsOnlyWhenAttackTimeIsInWindowOncePerDelay()
		{
			// With the seed fixed, after 48 frames at 2 units the attack is running past 0.9
			// seconds but has dealt no damage yet. The next 12 frames bring one hit of 15 to 25
			// from damage 20, and the following 60 frames bring none. The output is captured so
			// the attack logging stays out of the test log.
			Random.seed = 1;
			AI_NAV_Zomb ai = Zombie(new Vector3(0, 0, 2), out FPSPlayer player);
			ai.damage = 20;
			Output(() => PlayerLoop.Frames(48));
			Assert.True(ai.animation["attack"].enabled);
			Assert.True(ai.animation["attack"].time > 0.9f);
			Assert.Equal(100f, player.hitPoints);
			Output(() => PlayerLoop.Frames(12));
			float afterHit = player.hitPoints;
			Assert.InRange(afterHit, 75f, 85f);
			Output(() => PlayerLoop.Frames(60));
			Assert.Equal(afterHit, player.hitPoints);
		}

		[Fact]
		public void ZombieAnimationRunsWalksOrIdlesBySpeed()
		{
			var anim = new GameObject("Zombie").AddComponent<Animation>();
			// Speed 4 plays ZombieRun, speed 2.5 plays ZombieLimpWalk, and speed 0 plays
			// ZombieIdleA, with each switch disabling the clip that was playing before.
			foreach (string name in new[] { "ZombieAttack", "ZombieIdleA", "ZombieLimpWalk", "ZombieRun" }) anim.AddClip(Clip(1), name);
			anim.gameObject.AddComponent<ZombieNavAnimation>();
			PlayerLoop.Frame();
			anim.SendMessage("SetSpeed", 4f);
			Assert.True(anim["ZombieRun"].enabled);
			anim.SendMessage("SetSpeed", 2.5f);
			Assert.True(anim["ZombieLimpWalk"].enabled);
			Assert.False(anim["ZombieRun"].enabled);
			anim.SendMessage("SetSpeed", 0f);
			Assert.True(anim["ZombieIdleA"].enabled);
			Assert.False(anim["ZombieLimpWalk"].enabled);
		}

		[Fact]
		public void SoldierAnimationRunsOrIdlesBySpeed()
		{
			var anim = new GameObject("Soldier").AddComponent<Animation>();
			foreach (string name in new[] { "shoot", "idle", "walk", "run" }) anim.AddClip(Clip(1), name);
			anim.gameObject.AddComponent<AIAnimation>();
			PlayerLoop.Frame();
			// Speed 2 plays run, and speed 0.5 falls back to idle and stops run.
			anim.SendMessage("SetSpeed", 2f);
			Assert.True(anim["run"].enabled);
			anim.SendMessage("SetSpeed", 0.5f);
			Assert.True(anim["idle"].enabled);
			Assert.False(anim["run"].enabled);
		}

		[Fact]
		public void EnemyDroneClosesTenthOfGapOnlyBetween3And100Units()
		{
			// The tagged cube sits at the origin. Of the three drones, only the one starting 10
			// away moves, closing a tenth of the gap to 9; the ones at 150 and 2 stay where they
			// are.
			new GameObject("Anim_Cube").tag = "Anim_Cube";
			Rigidbody[] drones = new Rigidbody[3];
			float[] starts = { 10, 150, 2 };
			for (int i = 0; i < 3; i++)
			{
				drones[i] = Make("EnemyDrone", new Vector3(starts[i], 0, 0)).AddComponent<Rigidbody>();
				drones[i].useGravity = false;
				drones[i].gameObject.AddComponent<AI_Drone_01>();
			}
			PlayerLoop.Frame();
			Assert.Equal(9f, drones[0].position.x, 3);
			Assert.Equal(150f, drones[1].position.x, 3);
			Assert.Equal(2f, drones[2].position.x, 3);
			// In slow motion a fixed step comes every other frame and still closes a tenth.
			Time.timeScale = 0.5f;
			PlayerLoop.Frames(2);
			Assert.Equal(8.1f, drones[0].position.x, 3);
		}

		// ---- Scenery and effects ----

		[Fact]
		public void CameraShakesAndComesBackAndOverlayFlashes()
		{
			// A fixed seed makes the shake offset repeatable. The camera is a child of Drone, so
			// the offset is checked in local coordinates.
			Random.seed = 2;
			var cam = Child(new GameObject("Drone"), "0Main Camera");
			cam.transform.localPosition = new Vector3(0, 1, -2);
			var fx = cam.AddComponent<Camera_FX>();
			fx.Overlay = new GameObject("Overlay").AddComponent<GUITexture>();
			fx.Overlay.gameObject.AddComponent<Animation>();
			fx.Overlay.enabled = false;
			PlayerLoop.Frame();
			cam.SendMessage("ShakeCam");
			Assert.NotEqual(new Vector3(0, 1, -2), cam.transform.localPosition);
			cam.SendMessage("ApplyCameraFX2");
			Assert.True(fx.Overlay.enabled);
			// The shake settles back to (0, 1, -2) within 10 frames. The overlay stays on at frame
			// 20 and is off by frame 30.
			PlayerLoop.Frames(10);
			Near(new Vector3(0, 1, -2), cam.transform.localPosition);
			PlayerLoop.Frames(10);
			Assert.True(fx.Overlay.enabled);
			PlayerLoop.Frames(10);
			Assert.False(fx.Overlay.enabled);
		}

		[Fact]
		public void CloudsAreSpreadAroundAndReplacedOnEachCall()
		{
			var sky = Make("Sky", new Vector3(0, 100, 0)).AddComponent<Cloud>();
			sky.cloud = Prefab("CloudModel").transform;
			sky.amount = 3;
			sky.dist = 50;
			sky.hightRandom = 10;
			// Calling New twice still leaves amount children, so each call removes the earlier
			// clouds. Every cloud lies within dist on x and within hightRandom of the sky's y of
			// 100.
			sky.New();
			sky.New();
			Assert.Equal(3, sky.transform.childCount);
			foreach (Transform c in sky.transform)
				Assert.True(Mathf.Abs(c.position.x) <= 50 && Mathf.Abs(c.position.y - 100) <= 10);
			sky.DeleteClouds();
			Assert.Equal(0, sky.transform.childCount);
		}

		[Fact]
		public void CloudWrapsAroundAt250()
		{
			// Moving at 100 units a second, one frame carries each cloud past 250, and it
			// reappears exactly at the opposite bound.
			var ahead = Make("Cloud1", new Vector3(0, 0, 249)).AddComponent<MoveCloud>();
			ahead.moveDir = new Vector3(0, 0, 100);
			var behind = Make("Cloud2", new Vector3(0, 0, -249)).AddComponent<MoveCloud>();
			behind.moveDir = new Vector3(0, 0, -100);
			PlayerLoop.Frame();
			Assert.Equal(-250f, ahead.transform.localPosition.z);
			Assert.Equal(250f, behind.transform.localPosition.z);
		}

		[Fact]
		public void ObjectSpinsItsDegreesPerSecond()
		{
			var spin = new GameObject("Propeller").AddComponent<ObjectSpin>();
			spin.DegreesY = 90;
			// 90 degrees a second over 50 frames ends at 90 degrees, to one decimal place.
			PlayerLoop.Frames(50);
			Assert.Equal(90f, spin.transform.localEulerAngles.y, 1);
		}

		[Fact]
		public void LampsBlinkOffThenAreAllOnAfterThreeSeconds()
		{
			var lamps = new GameObject("Drone").AddComponent<Lampochki>();
			GameObject[] all = { new GameObject("FL"), new GameObject("FR"), new GameObject("RL"), new GameObject("RR") };
			lamps.FL_lampa = all[0];
			lamps.FR_lampa = all[1];
			lamps.RL_lampa = all[2];
			lamps.RR_lampa = all[3];
			// All four lamps are off at frame 30 and all are on by frame 160.
			PlayerLoop.Frames(30);
			Assert.All(all, l => Assert.False(l.active));
			PlayerLoop.Frames(130);
			Assert.All(all, l => Assert.True(l.active));
		}

		[Fact]
		public void CrowdCelebratesThenReturnsToIdleAfterFourSeconds()
		{
			Random.seed = 5;
			var crowd = new GameObject("People");
			crowd.AddComponent<AudioSource>();
			var people = crowd.AddComponent<Chelovec_anim>();
			people.IdleClip = Clip(1);
			people.StartClip = Clip(1);
			people.ClapClip = Clip(1);
			people.AudioStart = new AudioClip { length = 10 };
			var man = Child(crowd, "Man").AddComponent<Animation>();
			PlayerLoop.Frame();
			// Argument 2 starts the crowd's start audio. Celebration is still playing at frame
			// 195, and by frame 205 idle has replaced it and the audio has stopped, although the
			// clip is 10 seconds long.
			crowd.SendMessage("Anim_People", 2);
			Assert.True(crowd.audio.isPlaying);
			PlayerLoop.Frames(195);
			Assert.True(man["celebration"].enabled);
			PlayerLoop.Frames(10);
			Assert.True(man["idle"].enabled);
			Assert.False(man["celebration"].enabled);
			Assert.False(crowd.audio.isPlaying);
		}

		[Fact]
		public void CrosshairIsCentred()
		{
			var cross = new GameObject("Crosshair").AddComponent<Crosshair>();
			cross.crosshairTexture = new Texture2D(32, 32);
			PlayerLoop.Frame();
			// The 32 by 32 texture is drawn at its top-left corner, offset by half its size from
			// the centre (512, 300).
			Assert.Equal(new Rect(496, 284, 32, 32), cross.position);
		}

		[Fact]
		public void ZeroKeyTogglesFpsText()
		{
			var fps = new GameObject("FPS").AddComponent<BatteryFPSCounter>();
			PlayerLoop.Frame();
			Assert.Equal("", fps.guiText.text);
			Input.keys.Add("0");
			PlayerLoop.Frame();
			// The counter shows 50 after one frame with 0 held. The key must be released for a
			// frame before the next press hides the text again.
			Assert.Equal("50", fps.guiText.text);
			Input.keys.Clear();
			PlayerLoop.Frame();
			Input.keys.Add("0");
			PlayerLoop.Frame();
			Assert.Equal("", fps.guiText.text);
		}

		[Fact]
		public void ColorizeTintsTextTextureAndRenderer()
		{
			var text = new GameObject("Text").AddComponent<GUIText>();
			var tint = text.gameObject.AddComponent<colorize>();
			tint.ifGUI_Text = true;
			tint.color = Color.red;
			var picture = new GameObject("Picture").AddComponent<GUITexture>();
			var tint2 = picture.gameObject.AddComponent<colorize>();
			tint2.ifGUI_Texture = true;
			tint2.color = Color.green;
			var body = new GameObject("Body").AddComponent<Renderer>();
			body.gameObject.AddComponent<colorize>();
			var counter = new GameObject("Counter").AddComponent<GUIText>();
			counter.gameObject.AddComponent<colorize_FPS_Counter>().color = new Color(0, 0, 1, 1);
			PlayerLoop.Frame();
			// Each flag picks its target: ifGUI_Text sets the text material and ifGUI_Texture sets
			// the texture colour. With neither flag set, the renderer's material gets the default
			// colour, which is opaque black.
			Assert.Equal(Color.red, text.material.color);
			Assert.Equal(Color.green, picture.color);
			Assert.Equal(new Color(0, 0, 0, 1), body.material.color);
			Assert.Equal(new Color(0, 0, 1, 1), counter.material.color);
		}

		[Fact]
		public void VisibilityAndBladeContactsAreLogged()
		{
			var house = new GameObject("House");
			house.AddComponent<Hide_if_invisible>();
			var blade = new GameObject("Lopast");
			blade.AddComponent<BoxCollider>();
			blade.AddComponent<Rigidbody>().useGravity = false;
			blade.AddComponent<lopasti_collision>();
			Make("Tree", new Vector3(0.5f, 0, 0)).AddComponent<BoxCollider>();
			string log = Output(() =>
			{
				house.SendMessage("OnBecameVisible");
				house.SendMessage("OnBecameInvisible");
				PlayerLoop.Frame();
			});
			// The log holds each message on its own line, in event order. "Tree" comes from the
			// blade touching the collider 0.5 units away.
			Assert.Equal(new[] { "Visible", "Invisible", "Tree" }, log.Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
		}

		[Fact]
		public void PlantContactPlaysEffectAndDamagesDroneOnce()
		{
			var drone = new GameObject("Drone");
			drone.AddComponent<Rigidbody>().useGravity = false;
			var player = drone.AddComponent<FPSPlayer>();
			var prop = Child(drone, "Prop");
			prop.AddComponent<BoxCollider>().isTrigger = true;
			var fx = prop.AddComponent<Prop_fx_contact>();
			fx.Root_Obj = drone;
			fx.pParticleFx_Collision_Plants = new GameObject("Leaves").AddComponent<ParticleSystem>();
			PlayerLoop.Frame();
			Assert.False(fx.pParticleFx_Collision_Plants.gameObject.active);
			// The leaf collider overlaps the trigger on the prop. Within 4 frames the particle
			// object is active and playing, and the drone loses exactly one hit point.
			Make("Palm_listya", new Vector3(0, 0.5f, 0)).AddComponent<BoxCollider>();
			PlayerLoop.Frames(4);
			Assert.True(fx.pParticleFx_Collision_Plants.gameObject.active);
			Assert.True(fx.pParticleFx_Collision_Plants.isPlaying);
			Assert.Equal(99f, player.hitPoints);
		}

		[Fact]
		public void FlyDekoAxesPushItsRigidbody()
		{
			var body = new GameObject("Deko").AddComponent<Rigidbody>();
			body.useGravity = false;
			body.gameObject.AddComponent<FlyDeko>();
			// Vertical +1 and horizontal -1 push the body forward along z and to the left along x,
			// and the body has already moved forward after 3 frames.
			Input.axes["Vertical"] = 1;
			Input.axes["Horizontal"] = -1;
			PlayerLoop.Frames(3);
			Assert.True(body.velocity.z > 0);
			Assert.True(body.velocity.x < 0);
			Assert.True(body.position.z > 0);
		}

		[Fact]
		public void SaveButtonStoresActiveTerrainSettings()
		{
			var terrain = new GameObject("Terrain").AddComponent<Terrain>();
			terrain.detailObjectDensity = 0.5f;
			terrain.treeMaximumFullLODCount = 20;
			var button = new GameObject("Save").AddComponent<button_Save>();
			PlayerLoop.Frame();
			// The output is captured, and the two terrain values are read back as floats under
			// their prefixed keys.
			Output(() => button.SendMessage("OnMouseUp"));
			Assert.Equal(0.5f, PlayerPrefs.GetFloat("Terrain_detailObjectDensity"));
			Assert.Equal(20f, PlayerPrefs.GetFloat("Terrain_treeMaximumFullLODCount"));
		}

		// ---- Network spawn ----

		[Fact]
		public void SpawnCreatesPlayerOnLoadAndRemovesItOnDisconnect()
		{
			var spawn = Make("Spawn", new Vector3(1, 2, 3)).AddComponent<Spawn>();
			spawn.pgo = Prefab("Player");
			PlayerLoop.Frame();
			// The player clone appears at the spawn's position. After the disconnect message it is
			// destroyed by the next frame.
			spawn.SendMessage("OnNetworkLoadedLevel");
			GameObject player = GameObject.Find("Player(Clone)");
			Near(new Vector3(1, 2, 3), player.transform.position);
			spawn.SendMessage("OnPlayerDisconnected", Network.player);
			PlayerLoop.Frame();
			Assert.False(player);
		}
	}
}
