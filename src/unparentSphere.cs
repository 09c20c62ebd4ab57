/*
 * Watches for the object losing its parent. When that happens it detaches each child and gives it
 * components named "trail", "Rigidbody" and "SphereCollider", then schedules its own destruction.
 */
using UnityEngine;

public class unparentSphere : MonoBehaviour {

    bool unparented;
    
     
    // Use this for initialization
    void Start () {
        
    }
     
    // Update is called once per frame
    void Update () {
        // The unparented flag keeps Unparent from running on later frames.
        if (transform.parent == null && !unparented)
        {
            Unparent();
        }
     
     
    }
     
    void Unparent()
    {
        unparented = true;
        // Destroy is deferred to the end of the frame, so the loop below still sees the children.
        Destroy(gameObject);
        for (int i = 0; i < 5; i++)
        {
            foreach (Transform child in transform)
            {
                child.parent = null;
                child.gameObject.AddComponent("trail");
                child.gameObject.AddComponent("Rigidbody");
                child.gameObject.AddComponent("SphereCollider");

                BoxCollider child_box = child.gameObject.GetComponent("BoxCollider") as BoxCollider;
     
            }
        }
        Destroy(gameObject, 5.0f);
    }

}
