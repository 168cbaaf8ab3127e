/*
 * Trigger that destroys any Player-tagged object entering it and damages the Hero component on
 * HeroShip.
 */
using UnityEngine;

public class Landcol : MonoBehaviour {

	public float Damage;

	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag.Equals("Player"))
		{
			Destroy(other.gameObject);
			GameObject.Find("HeroShip").GetComponent<Hero>().TakeDamage(Damage);
		}
	}

}
