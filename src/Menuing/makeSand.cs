/*
 * Spawns sand prefabs above the mouse position, either once per left-button release or, in
 * full-auto mode, repeatedly while the button is held, with a sand sound that fades in and out.
 * Full-auto pouring starts only when canPour is set and the cursor ray hits a pourable surface,
 * then continues until the button is released.
 */
using UnityEngine;


public class makeSand : MonoBehaviour
{
    public GameObject sand;
    public float fallDistance;
    public bool fullAuto;
    private float timeSinceDrop;
    public AudioSource sandSound;
    public float fullAutoSpeed = .1f;
    public float sandStartVolume = 0.2f;
    public float sandEndVolume = 0.745f; 
    public float sandFadeInDuration = 2f;
    public float sandFadeOutDuration = 0.8f;
    public LayerMask pourableSurfaceLayerMask; 
    public bool canPour = true;
    private float timeSinceSandChange;
    private bool fadingOut;
    private bool isPouring;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        timeSinceDrop += Time.deltaTime;
        // Manual mode drops one sand on each button release.
        if(!fullAuto){
            if(Input.GetMouseButtonUp(0)){
                dropSand();
            }

        }else{
            if(Input.GetMouseButton(0)){
                // Once pouring has begun it continues while the button is held, even if the cursor
                // leaves the surface or canPour turns off; these two only decide whether pouring
                // starts.
                if(isPouring || (canPour && shouldPour())){
                    fadingOut = false;
                    isPouring = true;
                    timeSinceSandChange += Time.deltaTime;
                    if(!sandSound.isPlaying){
                        //starting play
                        timeSinceSandChange = 0;
                        // Starts quiet, and later frames lerp the volume up; from 0.2 to 0.745
                        // over 2 seconds gives 0.4725 after 1 second.
                        sandSound.volume = sandStartVolume;
                        sandSound.Play();
                    }else {
                        //playing, slow fade in volume
                        sandSound.volume = Mathf.Lerp(sandStartVolume, sandEndVolume, timeSinceSandChange / sandFadeInDuration);
                    }
                    
                    // At most one sand drops per frame, so a fullAutoSpeed below the frame time is
                    // capped at the frame rate.
                    if(timeSinceDrop >= fullAutoSpeed){
                        dropSand();
                        timeSinceDrop = 0;
                    }
                }
                
            }else {
                isPouring = false;
                if(sandSound.isPlaying){
                    
                    // The first frame after release only arms the fade and resets the timer; later
                    // frames lower the volume from the end level over sandFadeOutDuration, then
                    // stop the sound.
                    if(fadingOut){
                        timeSinceSandChange += Time.deltaTime;
                        sandSound.volume = Mathf.Lerp(sandEndVolume, sandStartVolume, timeSinceSandChange / sandFadeOutDuration);
                        if(timeSinceSandChange >= sandFadeOutDuration){
                            sandSound.Stop();
                            fadingOut = false;
                        }
                    }else{
                        fadingOut = true;
                        timeSinceSandChange = 0;
                    }
                }
            }
        }
    }

    public void setAuto(bool enableAuto){
        fullAuto = enableAuto;
    }

    public void dropSand(){
        Vector3 mouseWorldPos = Input.mousePosition;
        mouseWorldPos.z = 9.5f; //The distance between the camera and object
        mouseWorldPos = Camera.main.ScreenToWorldPoint(mouseWorldPos);
        // fallDistance raises the spawn point above the point 9.5 units in front of the camera, so
        // the sand falls from there.
        mouseWorldPos.y += fallDistance;
        Instantiate(sand, mouseWorldPos, Quaternion.identity);
    }

    public void setCanPour(bool allowPouring){
        canPour = allowPouring;
    }

    public bool shouldPour(){
        RaycastHit hit;
        // Returns true when a ray through the cursor hits a collider on the pourable layers within
        // 1000 units.
        Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);

        // Do the raycast
        if (Physics.Raycast (ray, out hit, 1000, pourableSurfaceLayerMask)) {
            return true;
        }
        return false;
    }
}
