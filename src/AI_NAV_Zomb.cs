/*
 * Chases the object tagged Player on a NavMesh and attacks at close range. Each physics step
 * measures distance: beyond seeDistance it idles with the agent disabled. Between attackDistance
 * and seeDistance it walks and steers the agent toward the target. Closer than that, at most once
 * per deley seconds, it stops the agent, cross-fades the attack clip and reads its play time.
 * Sounds and damage fire only when that time falls inside windows set by animMin and animMax.
 */
using UnityEngine;

[System.Serializable]
public class AI_NAV_Zomb : MonoBehaviour
{
    public float seeDistance;
    public float attackDistance;
    private NavMeshAgent nav;
    private Transform target;
    public AnimationClip idleAnimation;
    public AnimationClip walkAnimation;
    public AnimationClip attackAnimation;
    public AudioClip attackSound;
    public AudioClip preAttackSound;
    public float deley;
    public float damage;
    public float animMin;
    public float animMax;
    /// <summary>
    /// Earliest Time.time at which the next attack check may run.
    /// </summary>
    private float time;
    private float pTtime;

    // Use this for initialization
    public AI_NAV_Zomb() {
        seeDistance = 30.5f;
        attackDistance = 5f;
        deley = 1f;
        damage = 5f;
        animMin = 0.9f;
        animMax = 1.1f;
    }

    public virtual void Start() {
        animation.AddClip(idleAnimation, "idle");
        animation.AddClip(walkAnimation, "walk");
        animation.AddClip(attackAnimation, "attack");
        target = GameObject.FindWithTag("Player").transform;
        nav = (NavMeshAgent)GetComponent(typeof(NavMeshAgent));
    }

    public virtual void FixedUpdate() {
        if (Vector3.Distance(transform.position, target.position) < seeDistance) {
            if (Vector3.Distance(transform.position, target.position) > attackDistance) {
                animation.CrossFade("walk");
                // Re-enabled here because both the attack and idle branches switch the agent off.
                nav.enabled = true;
                nav.SetDestination(target.position);
            }
            else {
                if (Time.time > time) {
                    nav.enabled = false;
                    animation.CrossFade("attack");
                    // The clip's current play time decides below whether this check plays a sound
                    // or deals damage.
                    pTtime = animation["attack"].time;
                    Debug.Log(pTtime);
                    time = Time.time + deley;
                    // The pre-attack window is the damage window shifted 0.5 s earlier; with
                    // defaults that is 0.4–0.6 s, versus 0.9–1.1 s for the hit.
                    if (pTtime > animMin - 0.5f && pTtime < animMax - 0.5f && preAttackSound) {
                        AudioSource.PlayClipAtPoint(preAttackSound, transform.position);
                    }

                    if (pTtime > animMin && pTtime < animMax) {
                        Attack();
                        if (attackSound) {
                            AudioSource.PlayClipAtPoint(attackSound, transform.position);
                        }
                    }
                }
            }
        }
        else {
            animation.CrossFade("idle");
            nav.enabled = false;
        }
    }

    public virtual void Attack() {
        // Sends ApplyDamage with a random amount around damage; DontRequireReceiver avoids an
        // error if the target has no handler.
        target.SendMessage("ApplyDamage", Random.Range(damage + 5, damage - 5), SendMessageOptions.DontRequireReceiver);
    }

    public virtual void Main() {
    }
}
