/*
 * Drives a player-fired plasma ball that flies forward until its lifetime runs out. When the
 * lifetime ends, it either explodes or, if plasmaPerkD is set, turns back and homes in on the
 * player until it is within 2 units and explodes. Every trigger contact sends AddjustCurrentHealth
 * up the hit object's hierarchy. While plasmaPerkA is 1, a coroutine repeatedly fires four bolts.
 * The explosion hides the model, optionally deals area damage, detaches the children and destroys
 * the ball.
 */
using UnityEngine;
using System.Collections;
using System.Linq;

public class plasmaball : MonoBehaviour
{

    /// <summary>
    /// Set in Awake, so with several balls alive it points at whichever one woke last.
    /// </summary>
    public static plasmaball Instance;
    public Transform boom, bigboom, plasmaBallModel;
    public Transform emit1, emit2, emit3, emit4, bolt;
    public int speed = 10000;
    public GameObject[] gos;
    public Transform player;
    public float lifetime;
    private bool boltsShot;
    public bool plasmarang;
    void Awake()
    {
        Instance = this;
    }

    // Use this for initialization
    void Start()
    {
        plasmarang = false;
        player = GameObject.FindWithTag("playerTakeDamage").transform;
        // The ball takes its starting lifetime from the spawner each time it starts, so
        // plasmaballSpawn.Instance must exist first.
        lifetime = plasmaballSpawn.Instance.lifetime;
        boltsShot = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (!UI.Instance.skillPause)
        {
            if (!plasmarang)
            {
                lifetime -= Time.deltaTime;
                // Moves half a unit per frame, so speed depends on frame rate.
                transform.position += transform.forward / 2f;
            }
            else
            {
                lifetime += Time.deltaTime;
                // Lerp clamps t to 0..1: lifetime starts near or below 0, so t starts near 0, and
                // it reaches 1 (snap onto the player) once lifetime has climbed back to 4.
                transform.position = Vector3.Lerp(transform.position, player.position, lifetime / 4f);
                if (Vector3.Distance(transform.position, player.position) < 2)
                {
                    Destroy();
                }
            }
            // This check also runs every frame during the return trip, where it only sets
            // plasmarang again.
            if (lifetime <= 0)
            {
                if (PlayerPref.Instance.plasmaPerkD == 0)
                {
                    Destroy();
                }
                else
                {
                    plasmarang = true;
                }
            }
        }
        // This sits outside the skillPause check, so bolts keep firing while the game is paused;
        // boltsShot stops a second coroutine from starting while one runs.
        if (PlayerPref.Instance.plasmaPerkA == 1 && !boltsShot)
        {
            StartCoroutine("plasmaFire");
        }
    }
    void OnTriggerEnter(Collider collision)
    {
        if (PlayerPref.Instance.plasmaLevel == 2)
        {
            // Every branch below sends the same message and damage whatever plasmaLevel or tag.
            // RequireReceiver makes Unity log an error when nothing up the hierarchy handles it.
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
        // Four bolts go out 0.1 s apart, then the flag clears, so Update restarts the volley about
        // every 0.4 s.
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
    /// <summary>
    /// The call with no arguments reaches this method, while calls that pass an object reach
    /// UnityEngine.Object.Destroy.
    /// </summary>
    void Destroy()
    {
        plasmaBallModel.renderer.active = false;
        if (PlayerPref.Instance.plasmaPerkC == 1)
        {
            // With plasmaPerkC, every collider within 15 units gets PlasmaDamageData2, and the
            // larger explosion is spawned.
            Collider[] cols = Physics.OverlapSphere(transform.position, 15);
            foreach (Collider col in cols)
            {
                col.SendMessageUpwards("AddjustCurrentHealth", Player.Instance.PlasmaDamageData2, SendMessageOptions.RequireReceiver);
            }
            Instantiate(bigboom, transform.position, transform.rotation);
        }
        else
        {
            Instantiate(boom, transform.position, transform.rotation);
        }
        Unparent();
        Destroy(gameObject);
    }
    void Unparent()
    {
        // The children are copied to a list first, because changing a child's parent alters the
        // sequence being enumerated. Detaching them keeps them alive past the parent's immediate
        // destruction, for one more second with a trail2 component.
        foreach (Transform child in transform.Cast<Transform>().ToList())
        {
            child.parent = null;
            Destroy(child.gameObject, 1);
            child.gameObject.AddComponent("trail2");
        }
        Destroy(gameObject, 2);
    }
}
