using UnityEngine;


public class PhysShifter : MonoBehaviour
{
    public PhysicMaterial defaultMaterial;
    public PhysicMaterial slipperyMaterial;
    public Collider myCollider;

    // Start is called before the first frame update
    void Start()
    {
        if(myCollider == null){
            myCollider = this.GetComponent<Collider>();
        }
        if(defaultMaterial == null){
            // Captured at Start so makeNormal restores the collider's original material.
            defaultMaterial = myCollider.sharedMaterial;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void makeSlippery(){
        myCollider.material = slipperyMaterial;
    }

    public void makeNormal(){
        myCollider.material = defaultMaterial;
    }
}
