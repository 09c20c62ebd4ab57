/*
 * Sends getBuffed with a multiplier of 2 to any collider entering this trigger.
 */
using UnityEngine;

public class buffPoint : MonoBehaviour {

    int multiplier = 2;
    void OnTriggerEnter(Collider collider)
    {
        
        collider.SendMessage("getBuffed", multiplier);

    }

    

    
}
