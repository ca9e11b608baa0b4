/*
 * Each physics step pulls a rigidbody toward the object tagged Anim_Cube when it is between 3 and
 * 100 units away. It matches that object's rotation plus a small offset, and pushes upward when a
 * forward ray hits something within 5 units.
 */
using UnityEngine;

[System.Serializable]
public class AI_Drone_01 : MonoBehaviour
{
    public Transform target;
    public float smooth;
    public Vector3 eulerAngleVelocity;
    private float pdistance;
    private float pAutoDistance;
    private int pStep;
    private Vector3 pPosDelta;
    private Vector3 tempVar;

    public AI_Drone_01() {
        smooth = 5f;
        eulerAngleVelocity = Vector3.one;
    }

    // Use this for initialization
    public virtual void Start() {
        target = GameObject.FindWithTag("Anim_Cube").transform;
    }

    public virtual void FixedUpdate() {
        RaycastHit hit = default(RaycastHit);
        // The ray points along world forward, not the drone's own facing.
        Ray ray = new Ray(transform.position, Vector3.forward);
        if (Physics.Raycast(ray, out hit)) {
            if (hit.distance < 5f) {
                rigidbody.AddForce(Vector3.up * 10);
            }
        }

        if (target) {
            pdistance = Vector3.Distance(rigidbody.position, target.position);
            if (pdistance > 3 && pdistance < 100) {
                // Closes a fraction of the gap each step; with a 0.02 step and smooth 5, the
                // factor is 0.1, a tenth of the remaining distance.
                rigidbody.position = Vector3.Lerp(rigidbody.position, target.position, Time.deltaTime * smooth);
            }

            // The offset is one step's worth of eulerAngleVelocity and is not accumulated, so the
            // drone holds a near-fixed tilt from the target instead of spinning.
            Quaternion deltaRotation = Quaternion.Euler(eulerAngleVelocity * Time.deltaTime);
            rigidbody.MoveRotation(target.rotation * deltaRotation);
        }
    }

    public virtual void Main() {
    }
}
