using UnityEngine;

public class Shield : MonoBehaviour 
{
    public string TagToDestroy;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
    {

	}

    /// <summary>
    /// Anything touching the shield, whether trigger or solid, is passed to AddToOrbit, which
    /// decides what to accept.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {
        HeroShip.Instance.AddToOrbit(col.gameObject);
    }

    void OnCollisionEnter(Collision col)
    {
        HeroShip.Instance.AddToOrbit(col.gameObject);
    }

}
