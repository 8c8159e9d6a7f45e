/*
 * Rotates the object over tiltDuration seconds from one given rotation to another, advancing one
 * step per frame after tilt is called.
 */
using UnityEngine;


public class Tiltable : MonoBehaviour
{
    public float tiltDuration = 0.9f;
    private Quaternion startRotation;
    private Quaternion endRotation;
    private float timeTilted;
    private bool isMidTilt;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(isMidTilt){
            timeTilted += Time.deltaTime;
            // Slerp clamps t to 1, so the last frame lands exactly on the end rotation; with 0.9
            // seconds, 0.45 seconds in is halfway.
            transform.rotation = Quaternion.Slerp(startRotation, endRotation, timeTilted / tiltDuration);
            isMidTilt = timeTilted < tiltDuration;
        }
        
    }

    public void tilt(Quaternion fromRotation, Quaternion toRotation){
        startRotation = fromRotation;
        endRotation = toRotation;
        isMidTilt = true;
        timeTilted = 0;
    }
}
