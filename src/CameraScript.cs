/*
 * A singleton scroll controller that moves itself and the hero ship each frame by speed times
 * direction times deltaTime, and the main camera too when linked. It halts at the x checkpoints 0,
 * 315, 710 and 960. WithinScreen gives bullets their off-screen test.
 */
using UnityEngine;

public class CameraScript : MonoBehaviour {
	public Vector2 speed = new Vector2(1.0f, 1.0f);
	public Vector2 direction = new Vector2(-1.0f, 0.0f);
	public bool isLinkedToCamera = false;
	public bool bMoveForward = true;
	public float TimePaused = 0;
	public int StopState;

	private static CameraScript instance;
	public static CameraScript Instance { 
		get { 
			return instance;
		}
	}

	void Awake() {
		// The last Awake wins; other scripts reach it through Instance.
		instance = this;
	}

	public bool WithinScreen(Vector3 pos){

		Vector3 screenPos = Camera.main.WorldToScreenPoint (pos);
		// Pixel bounds check; points exactly on an edge count as inside.
		if (screenPos.x < 0 || screenPos.x > Screen.width)
		{
			return false;
		}

		if (screenPos.y < 0 || screenPos.y > Screen.height)
		{
			return false;
		}

		return true;
	}

	
	// Update is called once per frame
	void Update () {
		if(GuiManager.Instance.Paused){
			return;
		}
		// While halted, time accumulates. After 25 s, scrolling resumes only if x is at most 960;
		// otherwise it stays halted.
		if(!bMoveForward){
			TimePaused+=Time.deltaTime;
			if(TimePaused > 25){
				if(transform.position.x<=960){
					TimePaused=0;
					bMoveForward = true;
				}else{

					return;
				}
			}else{
				return;
			}
		}
		
		if(AtCheckPoint (0)){
			return;
		}
		if(AtCheckPoint (315)){
			return;
		}
		if(AtCheckPoint (710)){
			return;
		}
		if(AtCheckPoint (960)){
			return;
		}
		Vector3 delta = new Vector3(speed.x * direction.x, speed.y * direction.y, 0.0f);
		delta *= Time.deltaTime;
		transform.Translate(delta);
		// The hero gets the same delta, so it keeps its place relative to the scroll.
		HeroShip.Instance.transform.position += delta;
		
		if (isLinkedToCamera) {
			Camera.main.transform.Translate(delta);
		}
	}
	
	bool AtCheckPoint(float Position){
		Vector3 vp = transform.position;
		// True for x in [Position, Position+0.25), so x=315.1 stops at the 315 checkpoint.
		if(vp.x >=Position){
			if(transform.position.x < Position + 0.25f){
				
				return true;
			}
		}
		return false;
	}
	
	public void MoveForward(){
		// A shift of 0.25 moves x exactly past the end of a checkpoint window, so scrolling
		// continues.
		transform.position += new Vector3 (0.25f,0,0);
	}

	void Start() {
	}
}
