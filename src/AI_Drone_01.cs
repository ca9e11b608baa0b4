[System.Serializable]
public class AI_Drone_01 : UnityEngine.MonoBehaviour
{
    public UnityEngine.Transform target;
    public float smooth;
    public UnityEngine.Vector3 eulerAngleVelocity;
    private float pdistance;
    private float pAutoDistance;
    private int pStep;
    private UnityEngine.Vector3 pPosDelta;
    private UnityEngine.Vector3 tempVar;

    public AI_Drone_01() {
        smooth = 5f;
        eulerAngleVelocity = new UnityEngine.Vector3(1, 1, 1);
    }

    // Use this for initialization
    public new virtual void Start() {
        // FindWithTag returns null when no object is tagged Anim_Cube, so this line then throws.
        target = UnityEngine.GameObject.FindWithTag("Anim_Cube").transform;
    }

    public new virtual void FixedUpdate() {
        UnityEngine.RaycastHit hit = default(UnityEngine.RaycastHit);
        UnityEngine.Ray ray = new UnityEngine.Ray(transform.position, UnityEngine.Vector3.forward);
        // The ray starts at the drone and runs along world forward. A hit closer than 5 units
        // pushes the drone up each physics step.
        if (UnityEngine.Physics.Raycast(ray, out hit)) {
            if (hit.distance < 5f) {
                rigidbody.AddForce(UnityEngine.Vector3.up * 10);
            }
        }

        if (target) {
            pdistance = UnityEngine.Vector3.Distance(rigidbody.position, target.position);
            // It only moves between 3 and 100 units. Each step covers deltaTime*smooth of the gap,
            // e.g. 0.02*5 = 0.1, so a tenth.
            if (pdistance > 3 && pdistance < 100) {
                rigidbody.position = UnityEngine.Vector3.Lerp(rigidbody.position, target.position, UnityEngine.Time.deltaTime * smooth);
            }

            UnityEngine.Quaternion deltaRotation = UnityEngine.Quaternion.Euler(eulerAngleVelocity * UnityEngine.Time.deltaTime);
            // The target's rotation is copied and a small per-step offset is added. The offset
            // does not build up.
            rigidbody.MoveRotation(target.rotation * deltaRotation);
        }
    }

    public new virtual void Main() {
    }
}
