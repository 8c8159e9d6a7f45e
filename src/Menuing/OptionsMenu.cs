/*
 * Cycles the sand board and its options preview through a list of materials, keeping both on the
 * same entry.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class OptionsMenu : MonoBehaviour
{
    public List<Material> MandalaPatterns = new List<Material>();
    private int currentPatternIndex;
    public GameObject actualBoard;
    public GameObject optionsBoard;
    // Start is called before the first frame update
    void Start()
    {
        
        Material currentMaterial = actualBoard.GetComponent<MeshRenderer>().material;
        // Renderer.material returns a per-renderer copy, so the starting index is found by
        // matching main textures rather than material references, and the list needs an entry
        // whose texture matches the board's.
        currentPatternIndex = MandalaPatterns.FindIndex(mat => mat.mainTexture == currentMaterial.mainTexture);
        assignCurrentBoard();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void useNextMandala(){
        currentPatternIndex++;
        
        // Wraps forward; with three patterns, index 2 goes to 0.
        if(currentPatternIndex >= MandalaPatterns.Count){
            currentPatternIndex = 0;
        }
        assignCurrentBoard();
    }

    public void usePreviousMandala(){
        currentPatternIndex--;
        if(currentPatternIndex < 0){
            currentPatternIndex = MandalaPatterns.Count - 1;
        }
        assignCurrentBoard();
    }

    public void assignCurrentBoard(){
        actualBoard.GetComponent<MeshRenderer>().material = MandalaPatterns[currentPatternIndex];
        optionsBoard.GetComponent<MeshRenderer>().material = MandalaPatterns[currentPatternIndex];
    }
}
