/*
 * Moves its object by moveDir per second, wrapping local z between -250 and 250 so it loops
 * through a fixed band.
 */
using System;
using UnityEngine;

[Serializable]
public class MoveCloud : MonoBehaviour
{
    public Vector3 moveDir;
    public float random;
    public Vector3 moveSpeed;

    public virtual void Start()
    {
        // Adds a random amount between 0 and random to z, so copies drift at different speeds.
        float randomZ = UnityEngine.Random.Range(0, random);
        moveDir.z = moveDir.z + randomZ;
    }

    public virtual void Update()
    {
        // Translate defaults to the object's own axes, so moveDir follows its rotation.
        transform.Translate(moveDir * Time.deltaTime);

        if (transform.localPosition.z < -250)
        {
            var pos = transform.localPosition;
            pos.z = 250;
            transform.localPosition = pos;
        }

        if (transform.localPosition.z > 250)
        {
            var pos = transform.localPosition;
            pos.z = -250;
            transform.localPosition = pos;
        }
    }

    public virtual void Main()
    {
    }
}
