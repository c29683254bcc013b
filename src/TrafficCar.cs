/*
 * Pushes its object 1.5 units along its own forward axis every frame.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class TrafficCar : MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        transform.Translate(Vector3.forward * 1.5f);
    }
}
