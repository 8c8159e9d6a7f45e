/*
 * Each frame, destroys every object whose collider on the filter layers overlaps a box around this
 * object, and draws that box in red in the editor.
 */
using UnityEngine;


public class EraserZone : MonoBehaviour
{
    public LayerMask filter;
    private int totalDestroyed;
    public Bounds bounds = new Bounds(Vector3.zero, Vector3.one);
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        Collider[] colliders = Physics.OverlapBox(bounds.center + transform.position, bounds.extents, transform.rotation, filter);
        foreach(Collider col in colliders){
            Destroy(col.gameObject);
            // Counts colliders, not objects, so one object with two overlapping colliders adds
            // two.
            this.totalDestroyed++;
        }
    }

    private void OnDrawGizmos(){
        Color old = Gizmos.color;
        Gizmos.color = Color.red;
        Gizmos.DrawWireCube(bounds.center + transform.position, bounds.size);
        Gizmos.color = old;
    }
}
