using UnityEngine;


public class pickSand : MonoBehaviour
{
    public GameObject sandPrefab;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnMouseDown(){
        // Needs a collider on this object for OnMouseDown and a started GameManager.
        GameManager.instance.setActiveSand(sandPrefab);
    }
}
