/*
 * Five independent Unity behaviours, each driven by its own engine callbacks. The first is a
 * mouse-look flyer pushed by rigidbody forces, and the second is a delayed fade-to-level loader
 * that removes itself. The third spawns network player objects and cleans them up, the fourth is a
 * button that moves the spawned player, and the fifth triggers plant-contact effects that also
 * broadcast damage.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class FlyDeko : MonoBehaviour
{
    public float lookSpeed;
    public float moveSpeed;
    public float rotationX;
    public float rotationY;
    public FlyDeko() {
        this.lookSpeed = 15f;
        this.moveSpeed = 10f;
    }

    public virtual void Update() {
        this.rotationX += Input.GetAxis("Mouse X") * this.lookSpeed;
        this.rotationY += Input.GetAxis("Mouse Y") * this.lookSpeed;
        // Pitch is limited to ±90 degrees, while yaw keeps accumulating without a limit.
        this.rotationY = Mathf.Clamp(this.rotationY, -90f, 90f);
        this.transform.localRotation = Quaternion.AngleAxis(this.rotationX, Vector3.up);
        // Pitch is multiplied on after yaw, so it tilts about the already-yawed local axis.
        this.transform.localRotation = this.transform.localRotation * Quaternion.AngleAxis(this.rotationY, Vector3.left);
        var direction = Vector3.zero;
        direction += this.transform.forward * Input.GetAxis("Vertical");
        direction += this.transform.right * Input.GetAxis("Horizontal");
        // Direction is not normalized, so diagonal input gives up to about 1.41 × moveSpeed of
        // force.
        this.rigidbody.AddForce(direction * this.moveSpeed);
    }
}

[Serializable]
public class Load_lev : MonoBehaviour
{
    public Load_lev() {
    }

    public virtual IEnumerator Start() {
        yield return new WaitForSeconds(3);
        AutoFade.LoadLevel(1, 1f, 1f, Color.black);
        yield return new WaitForSeconds(1.1f);
        // Runs 1.1 s after the fade-and-load request.
        Destroy(this.gameObject);
    }

    public virtual void Update() {
    }
}

[Serializable]
public class Spawn : MonoBehaviour
{
    public GameObject pgo;
    public Spawn() {
    }

    public virtual void OnNetworkLoadedLevel() {
        // Group 0 matches the group cleared when a player disconnects.
        Network.Instantiate(this.pgo, this.transform.position, this.transform.rotation, 0);
    }

    public virtual void OnPlayerDisconnected(NetworkPlayer player) {
        // Buffered RPCs are cleared before the objects are destroyed, so players who join later
        // don't replay them.
        Network.RemoveRPCs(player, 0);
        Network.DestroyPlayerObjects(player);
    }
}

[Serializable]
public class control : MonoBehaviour
{
    public control() {
    }

    public virtual void OnGUI() {
        // Finds the player by Unity's default clone name and places it at (0, 5, 0).
        if (GUI.Button(new Rect(20f, 100f, 50f, 50f), "up")) GameObject.Find("Player(Clone)").transform.position = new Vector3(0f, 5f, 0f);
    }
}

[Serializable]
public class Prop_fx_contact : MonoBehaviour
{
    public ParticleSystem pParticleFx_Collision_Plants;
    public GameObject Root_Obj;
    public AudioClip Audio_plants;
    public Prop_fx_contact() {
    }

    public virtual void Start() {
        this.pParticleFx_Collision_Plants.Pause();
        // The effect stays hidden and paused until plant contact.
        this.pParticleFx_Collision_Plants.active = false;
    }

    public virtual void Update() {
    }

    public virtual void OnTriggerStay(Collider other) {
        if (other.collider.name == "Cat_palm2" || other.collider.name == "ground_cover2" || other.collider.name == "Palm_listya") {
            // The isPlaying check makes the sound and one damage point fire once per particle run,
            // not on every physics step of overlap.
            if (!this.pParticleFx_Collision_Plants.isPlaying) {
                this.pParticleFx_Collision_Plants.active = true;
                this.pParticleFx_Collision_Plants.Play();
                AudioSource.PlayClipAtPoint(this.Audio_plants, this.transform.position);
                this.Root_Obj.BroadcastMessage("ApplyDamage", 1);
            }
        }
    }
}
