/*
 * Moves the thief car forward each frame until GameManager reports the level complete, then
 * deactivates it a second later. Soon after play starts it switches from the thief camera to the
 * police car and stops the audio. Every 20 seconds it spawns five more road segments farther along
 * z.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class ThiefCarScript : MonoBehaviour
{
    public Camera Theifcamera;
    public Transform PoliceCar;
    public Transform ThiefCar;
    public AudioSource audioSource;
    public Transform Road1;
    public Transform Road2;
    public Transform terrian;
    public Transform RoadCol1;
    public Transform RoadCol2;
    public Transform target;
    public int StartTime;
    /// <summary>
    /// Seconds between spawn batches; NextCreate holds when the last batch ran, and because it
    /// starts at 0 the first batch comes after 20 seconds.
    /// </summary>
    private float CreateTimer = 20f;
    private float NextCreate;
    /// <summary>
    /// Running total of segments spawned; z is count times 3200, so the first batch lands at z
    /// 3200, 6400, up to 16000.
    /// </summary>
    private int count;

    public virtual void Start()
    {
        Time.timeScale = 1;
        audioSource.Play();
    }

    public virtual void Update()
    {
        if (!GameManager.isLevelCompleted)
        {
            // Translate works in local space, so this is 2.5 units per frame along the car's
            // facing, not scaled by frame time.
            transform.Translate(Vector3.forward * 2.5f);
            // Scheduled again on every running frame, each call firing 1.1 seconds after it is
            // made.
            Invoke("CameraDisable", 1.1f);
        }
        else
        {
            Invoke("Stop", 1);
        }

        // True once more than CreateTimer seconds have passed since NextCreate.
        if (!(Time.time <= CreateTimer + NextCreate))
        {
            NextCreate = Time.time;

            for (int i = 0; i < 5; i++)
            {
                count++;
                Object.Instantiate(Road1, new Vector3(107, -7, count * 3200), Quaternion.identity);
                Object.Instantiate(Road2, new Vector3(118, -7, count * 3200), Quaternion.identity);
                Object.Instantiate(terrian, new Vector3(110, -7.1f, count * 3200), Quaternion.identity);
                Object.Instantiate(RoadCol1, new Vector3(97, -7.1f, count * 3200), Quaternion.identity);
                Object.Instantiate(RoadCol2, new Vector3(124, -7.1f, count * 3200), Quaternion.identity);
            }
        }
    }

    public virtual void CameraDisable()
    {
        print("Camera Disable");
        Theifcamera.enabled = false;
        PoliceCar.active = true;
        PoliceCar.GetComponent<SmallCarControlScript>().enabled = true;
        audioSource.Stop();
    }

    public virtual void Stop()
    {
        ThiefCar.active = false;
    }

}
