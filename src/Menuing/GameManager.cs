/*
 * Central manager that other scripts reach through the static instance to choose which sand prefab
 * is poured and to tilt the table. Start registers the instance and falls back to components on
 * its own object, and the first Update applies the starting sand once.
 */
using UnityEngine;


public class GameManager : MonoBehaviour
{
    public static GameManager instance;
    public makeSand sandMaker;
    public SandRep sandIndicator;
    public GameObject table;
    private bool isTilted;
    private bool didFinishInit;
    public GameObject currentSandPrefab;
    public GameObject blankSandPrefab;
    public CanvasGroup blankSandColorSlider;
    // Start is called before the first frame update
    void Start()
    {
        instance = this;
        if(sandMaker == null){
            sandMaker = this.gameObject.GetComponent<makeSand>();
        }
        if(sandIndicator == null){
            sandIndicator = this.gameObject.GetComponent<SandRep>();
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Runs once, in the first frame rather than in Start, and applies the starting sand only
        // if a prefab is set.
        if(!didFinishInit){
            if(currentSandPrefab){
                setActiveSand(currentSandPrefab);
            }
            didFinishInit = true;
        }
    }

    void OnDestroy(){
        if(instance == this){
            instance = null;
        }

    }

    public void setActiveSand(GameObject sandPrefab){
        sandMaker.sand = sandPrefab;
        // The indicator takes the prefab's shared material colour, so a prefab without a
        // MeshRenderer leaves the indicator unchanged but still becomes the poured sand.
        MeshRenderer rend = sandPrefab.GetComponent<MeshRenderer>();
        if(rend != null){
            sandIndicator.setColor(rend.sharedMaterial.color);
        }else{
            Debug.Log("couldn't find a mesh renderer on that prefab.");
        }
        if(sandPrefab == blankSandPrefab){
            blankSandColorSlider.gameObject.SetActive(true);
        }else{
            blankSandColorSlider.gameObject.SetActive(false);
        }
    }

    public void toggleTableTilt(){
        isTilted = !isTilted;
        // Tilting goes from level to 35 degrees about the x axis and makes the collider slippery;
        // the next call reverses both.
        if(isTilted){
            table.GetComponent<Tiltable>().tilt(Quaternion.identity, Quaternion.Euler(35, 0, 0));
            table.GetComponent<PhysShifter>().makeSlippery();
        }else{
            table.GetComponent<Tiltable>().tilt(Quaternion.Euler(35, 0, 0), Quaternion.identity);
            table.GetComponent<PhysShifter>().makeNormal();
        }
    }

}
