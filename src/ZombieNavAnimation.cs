/*
 * Picks a zombie clip from a speed value: run above minimumRunSpeed, limp walk above zero, idle
 * otherwise. Every clip loops except the attack, which ping-pongs.
 */
using UnityEngine;

[System.Serializable]
public class ZombieNavAnimation : MonoBehaviour
{
    private float minimumRunSpeed;

    // Use this for initialization
    public ZombieNavAnimation() {
        minimumRunSpeed = 3f;
    }

    public virtual void Start() {
        animation.wrapMode = WrapMode.Loop;
        animation["ZombieAttack"].wrapMode = WrapMode.PingPong;
        // Layer -1 keeps the locomotion clips beneath layer-0 clips such as the attack.
        animation["ZombieIdleA"].layer = -1;
        animation["ZombieLimpWalk"].layer = -1;
        animation["ZombieRun"].layer = -1;
        animation.Stop();
    }

    public virtual void SetSpeed(float speed) {
        // With the default 3, speed 3 limps, 3.5 runs, and zero or negative speed idles.
        if (speed > minimumRunSpeed) {
            animation.CrossFade("ZombieRun");
        }
        else if (speed > 0f) {
            animation.CrossFade("ZombieLimpWalk");
        }
        else {
            animation.CrossFade("ZombieIdleA");
        }
    }

    public virtual void Main() {
    }
}
