/*
 * Spins its object about its own up axis at 12 degrees per second.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class NightWitch : MonoBehaviour
{
    public virtual void Update()
    {
        transform.Rotate(Vector3.up * 12 * Time.deltaTime);
    }
}
