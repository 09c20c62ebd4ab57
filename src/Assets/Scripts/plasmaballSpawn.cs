/*
 * Spawns plasma balls and spikes at its own position and rotation.
 */
using UnityEngine;

public class plasmaballSpawn : MonoBehaviour
{
    public static plasmaballSpawn Instance;
    public Transform plasmaBall;
    public Transform passivePlasmaBall;
    public bool rolledForPassive;
    /// <summary>
    /// Read by each plasma ball in its Start to set its flight time.
    /// </summary>
    public float lifetime;
    public Transform plasmaSpike;
    public int manaCost = 50;
    void Awake()
    {
        Instance = this;
        rolledForPassive = false;
    }
    void Update()
    {

    }
    public void Plasmaball()
    {
        Instantiate(plasmaBall, gameObject.transform.position, gameObject.transform.rotation);
    }

    public void PlasmaSpike()
    {
        Instantiate(plasmaSpike, transform.position, transform.rotation);
    }
}
