/*
 * Spawns one wave of enemies when an object with the configured tag enters, then disables its
 * collider so the wave spawns only once.
 */
using UnityEngine;

public class WaveTrigger : MonoBehaviour
{

    private float Increment = 3f;

    private const float RandomRange = 17f;
    private const float RandomOffset = 15f;
    public GameObject WeakGrunt;
    public GameObject Grunt;
    public GameObject Heavy;
    public GameObject Frigate;
    public GameObject Kamikaze;
    public GameObject Mine;
    public GameObject DumbMine;

    public string TagToAffect;

    public int WeakGruntSpawn;
    public int GruntSpawn; 
    public int HeavySpawn; 
    public int FriagteSpawn;
    public int KamikazeSpawn;
    public int MineSpawn;
    public int DumbMineSpawn;
    // Use this for initialization
    void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    void OnTriggerEnter(Collider col)
    {
        if (!col.gameObject.tag.Equals(TagToAffect))
            return;


        // x comes from the trigger and z is forced to 0. y is set absolutely per group and does
        // not depend on the trigger's own y.
        Vector3 vPos = transform.position;
        vPos.z = 0f;
        // WeakGrunt, Grunt, Mine and DumbMine all use y = 3i, so three of each sit at 0, 3 and 6
        // and overlap across groups.
        for (int i = 0; i < WeakGruntSpawn; i++)
        {
            vPos.y = (0f + Increment * i);
            GameObject g = Instantiate(WeakGrunt, vPos, transform.rotation) as GameObject;
            // Each prefab needs an EnemyShip component, or this assignment throws. The random
            // value gives each spawn a start delay between 0 and 2.
            g.GetComponent<EnemyShip>().WaitUntil = Random.value * 2;
        }
        for (int i = 0; i < GruntSpawn; i++)
        {
            vPos.y = (0f + Increment * i);
            GameObject g = Instantiate(Grunt, vPos, transform.rotation) as GameObject;
            g.GetComponent<EnemyShip>().WaitUntil = Random.value * 2;

        }
        for (int i = 0; i < HeavySpawn; i++)
        {
            // Heavies are spaced 9 apart starting at -9, so three land at -9, 0 and 9.
            vPos.y = (-9f+ Increment * i * 3);
            GameObject g = Instantiate(Heavy, vPos, transform.rotation) as GameObject;
            g.GetComponent<EnemyShip>().WaitUntil = Random.value * 2;
 
        }
        for (int i = 0; i < FriagteSpawn; i++)
        {
            // Frigates are spaced 12 apart from 0, so two land at 0 and 12.
            vPos.y = (0f + Increment * i*4);
            GameObject g = Instantiate(Frigate, vPos, transform.rotation) as GameObject;
            g.GetComponent<EnemyShip>().WaitUntil = Random.value * 2;
 
        }
        for (int i = 0; i < KamikazeSpawn; i++)
        {
            // Kamikazes start at -15 and step by 3, giving -15, -12 and -9 for three.
            vPos.y = (-15f + Increment * i);
            GameObject g = Instantiate(Kamikaze, vPos, transform.rotation) as GameObject;
            g.GetComponent<EnemyShip>().WaitUntil = Random.value * 2;
 
        }
        for (int i = 0; i < DumbMineSpawn; i++)
        {
            vPos.y = (0f + Increment * i);
            GameObject g = Instantiate(DumbMine, vPos, transform.rotation) as GameObject;
            g.GetComponent<EnemyShip>().WaitUntil = Random.value * 2;

        }
        for (int i = 0; i < MineSpawn; i++)
        {
            vPos.y = (0f + Increment * i);
            GameObject g = Instantiate(Mine, vPos, transform.rotation) as GameObject;
            g.GetComponent<EnemyShip>().WaitUntil = Random.value * 2;

        }


        // A single trigger spawns its whole wave once. Later entries are ignored because the
        // collider is off.
        collider.enabled = false;

    }
}
