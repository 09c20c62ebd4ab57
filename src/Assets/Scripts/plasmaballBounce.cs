/*
 * Runs a stationary plasma ball that removes itself after 5 seconds. While plasmaFireboltsLevel is
 * 1, it fires four bolts in sequence from its emitters and starts the volley again as soon as it
 * finishes. Any trigger contact sends AddjustCurrentHealth with PlasmaDamageData up the hit
 * object's hierarchy.
 */
using UnityEngine;
using System.Collections;

public class plasmaballBounce : MonoBehaviour
{
    public int speed = 10000;
    public Transform emit1, emit2, emit3, emit4, bolt;
    private bool boltsShot;
    void Awake()
    {
    }

    // Use this for initialization
    void Start()
    {
        Destroy(gameObject, 5);
        boltsShot = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (PlayerPref.Instance.plasmaFireboltsLevel == 1 && !boltsShot)
        {
            // The coroutine is started by name, so it must keep matching the plasmaFire method;
            // boltsShot keeps only one volley running.
            StartCoroutine("plasmaFire");
        }
    }
    void OnTriggerEnter(Collider collision)
    {
        if (PlayerPref.Instance.plasmaLevel == 2)
        {
            // Every branch sends the same message and damage whatever plasmaLevel or tag.
            collision.collider.SendMessageUpwards("AddjustCurrentHealth", Player.Instance.PlasmaDamageData, SendMessageOptions.RequireReceiver);
        }
        else if (PlayerPref.Instance.plasmaLevel == 1)
        {
            if (collision.gameObject.tag == "arenawall" || collision.gameObject.tag == "arenafloor")
            {
                collision.collider.SendMessageUpwards("AddjustCurrentHealth", Player.Instance.PlasmaDamageData, SendMessageOptions.RequireReceiver);
            }
            else
            {
                collision.collider.SendMessageUpwards("AddjustCurrentHealth", Player.Instance.PlasmaDamageData, SendMessageOptions.RequireReceiver);
            }
        }
        else
        {
            collision.collider.SendMessageUpwards("AddjustCurrentHealth", Player.Instance.PlasmaDamageData, SendMessageOptions.RequireReceiver);
        }
    }
    private IEnumerator plasmaFire()
    {
        // The flag stays set for the 0.4 s the volley takes.
        boltsShot = true;
        Instantiate(bolt, emit1.position, emit1.rotation);
        yield return new WaitForSeconds(.1f);
        Instantiate(bolt, emit2.position, emit2.rotation);
        yield return new WaitForSeconds(.1f);
        Instantiate(bolt, emit3.position, emit3.rotation);
        yield return new WaitForSeconds(.1f);
        Instantiate(bolt, emit4.position, emit4.rotation);
        yield return new WaitForSeconds(.1f);
        boltsShot = false;
    }
}
