/*
 * Scene singleton that exposes the shared sound source and spawns asteroids at random intervals
 * while unpaused. Awake publishes the instance early so other scripts can reach Main.Instance in
 * Start. Start fetches SFX from a child and sets the first delay to between 1 and 3 s.
 */
using UnityEngine;

public class Main : MonoBehaviour 
{
	public GameObject AsteroidA;
	public float AsteroidTimer;
    public string TagToDestroy;
    public GameObject vfxDie;

    public AudioSource SFX;

    public Texture2D cursorTexture;
    public CursorMode Mode = CursorMode.Auto;
    private Vector2 offSet = new Vector2(-16, -16);
    
    private static Main instance;
    public static Main Instance
    {
        get
        {
            return instance;
        }
    }
    void Awake()
    {
        instance = this;
    }
    // Use this for initialization
    void Start()
    {
        AsteroidTimer = Random.value * 2 + 1;
        SFX = GetComponentInChildren<AudioSource>();
    }
	
	// Update is called once per frame
	void Update () 
	{
        
	}

    void FixedUpdate()
    {
        if (GuiManager.Instance.Paused) return;

		AsteroidTimer -= Time.fixedDeltaTime;
		
		if(AsteroidTimer <= 0)SpawnAsteroid();
    }

    void SpawnAsteroid()
	{
		Vector3 vPos;
		// Spawns 3 to 43 units toward positive x from the hero, at height 30.
		vPos = new Vector3(HeroShip.Instance.transform.position.x + (Random.value) * 40 + 3, 30, 0);

        Quaternion aQuat;
        aQuat = new Quaternion();

        GameObject myAsteroid = Instantiate(AsteroidA, vPos, aQuat) as GameObject;

        myAsteroid.transform.LookAt(HeroShip.Instance.transform.position);
        // LookAt replaces the rotation to aim at the hero; scale is between 16 and 26.
        myAsteroid.transform.localScale = Vector3.one * ((Random.value) * 10 + 16);
		
		// Next asteroid in 1 to 5 seconds.
		AsteroidTimer = Random.value * 4 + 1;
        
		
	}

    void OnMouseEnter()
    {

    }

    void OnMouseExit()
    {

    }
	
}
