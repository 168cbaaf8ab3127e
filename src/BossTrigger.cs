/*
 * When an object with tag TagToAffect enters, it switches the music to the boss track and spawns
 * BossSpawn copies of Boss at a fixed point, with one roar each. It then sets the hero's
 * checkpoint flag.
 */
using UnityEngine;

public class BossTrigger : MonoBehaviour {

	const float RandomRange = 0f;
	const float RandomOffset = 0f;
	public GameObject Boss;
	public string TagToAffect;
	public int BossSpawn;
	public AudioClip DragonRoar;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider col){

		if (!col.gameObject.tag.Equals(TagToAffect))return;

		GuiManager.Instance.audio.clip = GuiManager.Instance.MusBoss;
		GuiManager.Instance.audio.Play ();
		Vector3 VSpawn = transform.position;
		VSpawn = new Vector3(977f,4f,0f);
		for(int i=0; i < BossSpawn; ++i){
			Main.Instance.SFX.PlayOneShot(DragonRoar);
			Instantiate(Boss,VSpawn,transform.rotation);
		}
		
		
		HeroShip.Instance.bCheckpoint = true;
		// Disabling the trigger's collider makes the whole sequence run at most once.
		collider.enabled = false;
		
	}
}
