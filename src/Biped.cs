using UnityEngine;

// define a bipedal rig
public class Biped : MonoBehaviour
{
}
