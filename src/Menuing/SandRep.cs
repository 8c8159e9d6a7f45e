using UnityEngine;
using UnityEngine.UI;


public class SandRep : MonoBehaviour
{
    public Image indicator;
    // Start is called before the first frame update
    void Start()
    {
        // Falls back to an Image on this object; setColor needs one of the two.
        if(indicator == null){
            indicator = this.gameObject.GetComponent<Image>();
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void setColor(Color color){
        indicator.color = color;
    }
}
