/*
 * Simple chaser that each unpaused frame steps toward the object named Hero, removes itself after
 * three seconds of summed frame time, and reloads the first scene if it touches Hero.
 */
using UnityEngine;

public class Enemy : MonoBehaviour {
    private GameObject target;

    public float speed = 0.05f;

    private float LifeTime;


	// Use this for initialization
	void Start () 
    {
        target = GameObject.Find("Hero");
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (GuiManager.Instance.Paused) return;

        Vector3 direction = target.transform.position - transform.position;
        direction.Normalize();
        // Normalizing first makes each step exactly speed units long whatever the distance.
        transform.position += direction * speed;


        KillAfterTime();
	}

    void KillAfterTime()
    {
        LifeTime += Time.deltaTime;

        if (LifeTime < 3)
            return;

        Destroy(gameObject);
    }

    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.name.Equals("Hero"))
        {
            Application.LoadLevel(0);
        }
    }

}
