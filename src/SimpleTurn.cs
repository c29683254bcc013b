/*
 * Turns its object around its local up axis, 12 degrees each second.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class SimpleTurn : MonoBehaviour
{
    public virtual void Update()
    {
        transform.Rotate(Vector3.up * 12 * Time.deltaTime);
    }
}
