/*
 * Debug builds only: F12 toggles an on-screen menu and pauses the game, and keypad keys change
 * Time.timeScale. The menu warps the hero to named waypoints, adds score, toggles invincibility
 * and cuts the boss to 1 Hp. Warps parent the scroll object to the hero before moving it.
 * ClearFlags then detaches the main camera, skips the tutorial and nudges the scroll off its
 * checkpoint.
 */
using UnityEngine;

public class DebugFunctions : MonoBehaviour {

	public bool BShowDebugGUI;
	// Use this for initialization
	void Start () {
	
	}
	
	void OnGUI() {
		if (Debug.isDebugBuild == false) {
			return;	
		}
		if (BShowDebugGUI == false) {
			return;	
		}
		GUILayout.BeginArea(new Rect(0f, 0f, Screen.width, Screen.height));
		
		GUILayout.Space (20);
		GUILayout.Box ("Debug menu");
		GUILayout.FlexibleSpace ();
		if (GUILayout.Button ("Warp to Start")) {
			// As a child of the hero, the scroll object is carried along to the waypoint.
			CameraScript.Instance.transform.parent = HeroShip.Instance.transform;
			// The waypoint objects must exist under these exact names, or this dereference fails.
			HeroShip.Instance.transform.position = GameObject.Find("Begin Waypoint").transform.position;
			Camera.main.transform.parent = null;
			// Unlike ClearFlags, this warp leaves Istate and StopState unchanged.
			GuiManager.Instance.iTutorialState = 5;
			CameraScript.Instance.MoveForward();
		}
		if (GUILayout.Button ("Warp to Half-Middle")) {
			CameraScript.Instance.transform.parent = HeroShip.Instance.transform;
			HeroShip.Instance.transform.position = GameObject.Find("Half Mid Waypoint").transform.position;
			ClearFlags();
			HeroShip.Instance.KeysEnabled = true;
		}
		if (GUILayout.Button ("Warp to Middle")) {
			CameraScript.Instance.transform.parent = HeroShip.Instance.transform;
			HeroShip.Instance.transform.position = GameObject.Find("Middle Waypoint").transform.position;
			ClearFlags();
			HeroShip.Instance.KeysEnabled = true;
		}
		if (GUILayout.Button ("Warp to End-Middle")) {
			CameraScript.Instance.transform.parent = HeroShip.Instance.transform;
			HeroShip.Instance.transform.position = GameObject.Find("Half end Waypoint").transform.position;
			ClearFlags();
			HeroShip.Instance.KeysEnabled = true;
		}
		if (GUILayout.Button ("Warp to End")) {
			CameraScript.Instance.transform.parent = HeroShip.Instance.transform;
			HeroShip.Instance.transform.position = GameObject.Find("End Waypoint").transform.position;
			ClearFlags();
			HeroShip.Instance.KeysEnabled = true;
		}
		if (GUILayout.Button ("Add To Score")) {
			// Adds 3000 on each click.
			GuiManager.Instance.scorecount += 3000.0f;	
		}
		
		if (GUILayout.Button ("Player Invincible")) {
			// Each click flips the flag.
			HeroShip.Instance.DInvincible = !HeroShip.Instance.DInvincible;	
		}
		
		if (GUILayout.Button ("Cripple Boss")) {
			// Does nothing until a boss instance with this exact clone name has been spawned.
			GameObject bossobj = GameObject.Find ("DragonS(Clone)");
			if (bossobj != null) {
				Boss bossScript = bossobj.GetComponent<Boss> ();
				// Leaves the boss at 1 Hp.
				bossScript.Hp = 1;
			}
		}
		GUILayout.FlexibleSpace ();
		GUILayout.EndArea ();
	}
	
	void ClearFlags() {
			Camera.main.transform.parent = null;
			GuiManager.Instance.iTutorialState = 5;
			GuiManager.Instance.Istate = GuiManager.ScrState.STATE_GAMEPLAY;
			CameraScript.Instance.MoveForward();
			// StopState increases by one on each warp made through here.
			CameraScript.Instance.StopState++;
	}

	void Update(){
		if(Debug.isDebugBuild == false){
			return;	
		}
		if((Input.GetKeyUp(KeyCode.F12))){
			BShowDebugGUI= !BShowDebugGUI;
			// Opening the menu pauses the game, and Paused halts bullets and scrolling.
			GuiManager.Instance.Paused = BShowDebugGUI;

		}
		if(Input.GetKeyUp(KeyCode.KeypadPlus)){
			// Adds 1 per press, for example 1 to 2 to 3.
			Time.timeScale++;
		}
		if(Input.GetKeyUp(KeyCode.Keypad0)){
			Time.timeScale = 1;
		}
		if(Input.GetKeyUp(KeyCode.KeypadMinus)){
			// Decreases only while above 1.5, so integer steps stop at 1; for example, 2 goes to 1
			// and then stays.
			if(Time.timeScale>1.5f){
			Time.timeScale--;
			}
		}
	}

}
