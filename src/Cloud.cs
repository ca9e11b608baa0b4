/*
 * Scatters copies of a cloud transform around this object as its children. It keeps them in a
 * serialized hidden array, so a later New or DeleteClouds call can destroy that batch.
 */
using System;
using UnityEngine;

[Serializable]
public class Cloud : MonoBehaviour
{
    public Transform cloud;
    public float dist;
    public int amount;
    public float hightRandom = 100;
    [SerializeField, HideInInspector]
    private GameObject[] clouds;

    public virtual void New()
    {
        DeleteClouds();
        clouds = new GameObject[amount];
        for (int i = 0; i < clouds.Length; i++)
        {
            // Each copy is offset from this object by up to dist on x and z and up to hightRandom
            // on y, and shares its rotation.
            var newCloud = (Transform)Instantiate(cloud, transform.position + new Vector3(UnityEngine.Random.Range(-dist, dist), UnityEngine.Random.Range(-hightRandom, hightRandom), UnityEngine.Random.Range(-dist, dist)), transform.rotation);
            newCloud.parent = transform;
            clouds[i] = newCloud.gameObject;
        }
    }

    public virtual void DeleteClouds()
    {
        for (int i = 0; i < clouds.Length; i++)
            DestroyImmediate(clouds[i].gameObject);
        clouds = new GameObject[0];
    }

    public virtual void Main()
    {
    }
}
