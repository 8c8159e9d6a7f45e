using UnityEngine;


public class changePickSand : MonoBehaviour
{
    changeColor changer;
    // Start is called before the first frame update
    void Start()
    {
        changer = GetComponent<changeColor>();
    }

    void OnMouseDown()
    {
        // Needs a changeColor on this object and a GameManager already started.
        GameManager.instance.setActiveSand(changer.newSand);
    }
}
