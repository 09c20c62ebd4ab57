/*
 * Runs a faster, shorter-lived plasma ball with the same flight, return and explosion logic as the
 * main ball. It travels speed units per frame with a fifth of the spawner's lifetime. It always
 * self-destructs after 5 seconds, and contact damage uses PlasmaDamageData2. Its perk-C area
 * damage finds enemies by tag and distance and calls their health method directly.
 */
using UnityEngine;
using System.Linq;

public class plasmaball2 : MonoBehaviour
{
    public static plasmaball2 Instance;
    public int speed = 3;
    private bool boltsShot;
    public GameObject[] gos;
    public Transform boom, bigboom;
    public float lifetime;
    public bool plasmarang;
    public Transform player;
    void Awake()
    {
        Instance = this;
    }
    // Use this for initialization
    void Start()
    {
        plasmarang = false;
        player = GameObject.FindWithTag("playerTakeDamage").transform;
        // Unity destroys the object at 5 s even if it is still flying or returning.
        Destroy(gameObject, 5);
        // A spawner lifetime of 2 gives 0.4 s of forward flight.
        lifetime = plasmaballSpawn.Instance.lifetime/5f;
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
                // Moves speed units, 3 by default, each frame.
                transform.position += transform.forward * speed;
            }
            else
            {
                lifetime += Time.deltaTime;
                // Lerp clamps t to 0..1: t grows from about 0 and reaches 1, snapping onto the
                // player, at lifetime 4, though the 5-second timer may come first.
                transform.position = Vector3.Lerp(transform.position, player.position, lifetime / 4f);
                if (Vector3.Distance(transform.position, player.position) < 2)
                {
                    Destroy();
                }
            }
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
    }
    void OnTriggerEnter(Collider collision)
    {
        if (PlayerPref.Instance.plasmaLevel == 2)
        {
            // Every branch sends the same message and damage whatever plasmaLevel or tag.
            collision.collider.SendMessageUpwards("AddjustCurrentHealth", Player.Instance.PlasmaDamageData2, SendMessageOptions.RequireReceiver);
        }
        else if (PlayerPref.Instance.plasmaLevel == 1)
        {
            if (collision.gameObject.tag == "arenawall" || collision.gameObject.tag == "arenafloor")
            {
                collision.collider.SendMessageUpwards("AddjustCurrentHealth", Player.Instance.PlasmaDamageData2, SendMessageOptions.RequireReceiver);
            }
            else
            {
                collision.collider.SendMessageUpwards("AddjustCurrentHealth", Player.Instance.PlasmaDamageData2, SendMessageOptions.RequireReceiver);
            }
        }
        else
        {
            collision.collider.SendMessageUpwards("AddjustCurrentHealth", Player.Instance.PlasmaDamageData2, SendMessageOptions.RequireReceiver);
        }
    }
    void Destroy()
    {
        if (PlayerPref.Instance.plasmaPerkC == 1)
        {
            Instantiate(bigboom, transform.position, transform.rotation);
            // Only Enemy-tagged objects within 15 units are checked, and only the three clone
            // names below receive damage. Instantiate appends "(Clone)", so only spawned copies
            // match.
            gos = GameObject.FindGameObjectsWithTag("Enemy");
            foreach (GameObject go in gos)
            {
                if (Vector3.Distance(transform.position, go.transform.position) < 15)
                {
                    if (go.name == "bitbot(Clone)")
                    {
                        go.GetComponent<enemyBitbot>().AddjustCurrentHealth(Player.Instance.PlasmaDamageData2);
                    }
                    if (go.name == "boomer(Clone)")
                    {
                        go.GetComponent<enemyBoomer>().AddjustCurrentHealth(Player.Instance.PlasmaDamageData2);
                    }
                    if (go.name == "Agressor(Clone)")
                    {
                        go.GetComponent<EnemyAgressor>().AddjustCurrentHealth(Player.Instance.PlasmaDamageData2);
                    }
                }
            }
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
        // The children are snapshotted to a list before being detached, then each is given a
        // one-second lifetime and a trail2 component.
        foreach (Transform child in transform.Cast<Transform>().ToList())
        {
            child.parent = null;
            Destroy(child.gameObject, 1);
            child.gameObject.AddComponent("trail2");
        }
        Destroy(gameObject, 2);
    }
}
