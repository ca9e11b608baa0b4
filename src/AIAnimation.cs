/*
 * Loops the object's legacy Animation clips and cross-fades between idle and run according to the
 * speed passed to SetSpeed, while shoot plays back and forth.
 */
using UnityEngine;

[System.Serializable]
public class AIAnimation : MonoBehaviour
{
    public float minimumRunSpeed;

    // Use this for initialization
    public AIAnimation() {
        minimumRunSpeed = 1f;
    }

    public virtual void Start() {
        animation.wrapMode = WrapMode.Loop;
        animation["shoot"].wrapMode = WrapMode.PingPong;
        // Layer -1 keeps locomotion clips below layer-0 clips such as shoot, so those take
        // precedence when blended.
        animation["idle"].layer = -1;
        animation["walk"].layer = -1;
        animation["run"].layer = -1;
        animation.Stop();
    }

    public virtual void SetSpeed(float speed) {
        // A speed equal to the threshold still idles; with the default 1, speed 1 idles and 1.01
        // runs.
        if (speed > minimumRunSpeed) {
            animation.CrossFade("run");
        }
        else {
            animation.CrossFade("idle");
        }
    }

    public virtual void Main() {
    }
}
