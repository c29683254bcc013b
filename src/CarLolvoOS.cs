/*
 * Sweeps the attached Rigidbody's colliders forward and to both sides, and reports whether
 * anything lies within range. On a hit it draws a red debug line to the contact point. Update
 * fires all three checks every frame and ignores what they return.
 */
using UnityEngine;

public class CarLolvoOS : MonoBehaviour {
    /// <summary>
    /// Holds the result of whichever sweep ran last; here that is the left sensor, called last in
    /// Update.
    /// </summary>
    private RaycastHit hit;
    private float FrontSensorLength = 10f;
    private float SideSensorLength = 6f;
    
    void Update(){
        FrontSensor();
        RightSideSensor();
        LeftSideSensor();
    }
   
    public bool FrontSensor() {
        if(rigidbody.SweepTest(transform.forward, out hit, FrontSensorLength)) {
            Debug.DrawLine(transform.position, hit.point, Color.red);
            return true; 
        }
        return false; 
    }
    public bool LeftSideSensor() {
        if(rigidbody.SweepTest(-transform.right, out hit, SideSensorLength)) { 
            Debug.DrawLine(transform.position, hit.point, Color.red);
            return true;
        }
        return false;
    }
    public bool RightSideSensor() {
        if(rigidbody.SweepTest(transform.right, out hit, SideSensorLength)) {  
             Debug.DrawLine(transform.position, hit.point, Color.red);
             return true; 
        }
        return false;
    }
}
