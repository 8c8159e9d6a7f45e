/*
 * Lets three tagged sliders set the red, green and blue of a colour shown on this object and on
 * the newSand material.
 */
using UnityEngine;
using UnityEngine.UI;


public class changeColor : MonoBehaviour
{
    public Color newColor;
    Renderer rend;
    Slider red;
    Slider blue;
    Slider green;
    public GameObject newSand;

    void Start()
    {
        rend = GetComponent<Renderer>();

        red = GameObject.FindGameObjectWithTag ("red").GetComponent<Slider> ();
        green = GameObject.FindGameObjectWithTag ("green").GetComponent<Slider> ();
        blue = GameObject.FindGameObjectWithTag ("blue").GetComponent<Slider> ();

        // Writing the shared material recolours every renderer using it, so sand spawned from
        // newSand takes the new colour, while rend.material gives this object its own copy.
        newSand.GetComponent<Renderer>().sharedMaterial.color = newColor;
    }

    public void changeRed(){
        newColor.r = red.value;
        rend.material.color = newColor;
        newSand.GetComponent<Renderer>().sharedMaterial.color = newColor;
    }

    public void changeGreen(){
        newColor.g = green.value;
        rend.material.color = newColor;
        newSand.GetComponent<Renderer>().sharedMaterial.color = newColor;
    }

    public void changeBlue(){
        newColor.b = blue.value;
        rend.material.color = newColor;
        newSand.GetComponent<Renderer>().sharedMaterial.color = newColor;
    }
}
