/*
 * Eases this object's x and y position toward the target every frame while leaving z as it is, so
 * the object trails the target smoothly.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class SmoothFollow2D : MonoBehaviour
{
    public Transform target;
    public float smoothTime = 0.3f;
    private Transform thisTransform;
    private Vector2 velocity;

    public virtual void Start()
    {
        thisTransform = transform;
    }

    public virtual void Update()
    {
        // SmoothDamp reads and rewrites the velocity field, so each axis keeps its own momentum
        // between frames; with smoothTime 0.3 each axis closes most of the gap in about 0.3
        // seconds.
        float xValue = Mathf.SmoothDamp(thisTransform.position.x, target.position.x, ref velocity.x, smoothTime);
        Vector3 vector = thisTransform.position;
        vector.x = xValue;
        thisTransform.position = vector;
        vector = thisTransform.position;
        vector.y = Mathf.SmoothDamp(thisTransform.position.y, target.position.y, ref velocity.y, smoothTime);
        thisTransform.position = vector;
    }

}
