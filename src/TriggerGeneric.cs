/*
 * Damages the "Hero" object when something with the configured tag touches this trigger, and keeps
 * damaging it on each contact step.
 */
using UnityEngine;

public class TriggerGeneric : MonoBehaviour
{
    public float Damage;
    public string TagToAffect;

	// Use this for initialization
	void Start () 
    {
    }
	
    void OnTriggerEnter(Collider other)
    {
        
        // The Hero is looked up by name on every call, so an object named "Hero" with a Hero
        // component must exist.
        if(other.gameObject.tag.Equals(TagToAffect) )
        {
            
            GameObject HeroManager = GameObject.Find("Hero");
            Hero heroScript = HeroManager.GetComponent<Hero>();
           
            heroScript.TakeDamage(Damage);


        }

    }
    
    /// <summary>
    /// Runs on every physics step of overlap, so Damage is applied repeatedly on top of the hit
    /// from entering.
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        
        if (other.gameObject.tag.Equals(TagToAffect))
        {
            GameObject HeroManager = GameObject.Find("Hero");
            Hero heroScript = HeroManager.GetComponent<Hero>();

            heroScript.TakeDamage(Damage);
        }

    }
	// Update is called once per frame
	void Update () 
    {

	}
}
