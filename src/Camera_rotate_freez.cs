/*
 * Unity component whose Start, Update and Main are empty, so attaching it does nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class Camera_rotate_freez : MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}
