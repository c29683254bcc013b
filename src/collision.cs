/*
 * Plays the wood-hit clip once whenever an object named exactly Car starts colliding with this
 * one.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class collision : MonoBehaviour
{
    public AudioClip woodHit;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.name == "Car")
            audio.PlayOneShot(woodHit);
    }

}
