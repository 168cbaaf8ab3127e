/*
 * Runs the game's screen flow as one state machine held in Istate. Update polls Start, P and
 * Return and runs the countdown timers for each state, and OnGUI sends each repaint to one drawing
 * method per state, whose buttons also change Istate. Paused is set with each transition for other
 * code to read. Music is switched on this object's AudioSource. The tutorial keeps its own step in
 * iTutorialState, and a checkpoint restart resets the ship, camera, tagged objects and boss in
 * place rather than reloading scene 0.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;
using Object = UnityEngine.Object;
using Quaternion = UnityEngine.Quaternion;
using Vector3 = UnityEngine.Vector3;

public class GuiManager : MonoBehaviour
{
	/// <summary>
	/// Each value picks the branch that runs in Update and in OnGUI. The two PRE states only count
	/// down in Update and have no OnGUI branch, so this class draws nothing while they run.
	/// </summary>
	public enum ScrState
	{
		STATE_TITLE,
		STATE_GAMEPLAY,
		STATE_GAMEOVER,
		STATE_PRE_GAMEOVER,
		STATE_PLAYERWIN,
		STATE_PRE_PLAYERWIN,
		STATE_PAUSED,
		STATE_CREDITS,
		STATE_CONTROLS,
		STATE_TUTORIAL

	}
	/// <summary>
	/// Starts true. It is cleared only when play resumes: the tutorial intro's Start, Resume, Retry
	/// or a checkpoint restart.
	/// </summary>
	public bool Paused=true;
	/// <summary>
	/// Because this default is the tutorial, a fresh scene load lands on the story page with
	/// iTutorialState at 0. The field is public, so the inspector can override it.
	/// </summary>
	public ScrState Istate = ScrState.STATE_TUTORIAL;

	//tutorial stuff
	public const int STATETUT_INTRO = 0;	
	/// <summary>
	/// These are the values of iTutorialState. OnGuiTutorial draws INTRO, PRESSSHIELD,
	/// METEOR_RELEASE, ENERGY and DONE, and this class itself only ever sets 0 and 2.
	/// </summary>
	public const int STATETUT_PAN = 1;
	public const int STATETUT_PRESSSHIELD = 2;
	public const int STATETUT_METEOR_RELEASE = 3;
	public const int STATETUT_ENERGY =4;
	public const int STATETUT_DONE = 5;


	/// <summary>
	/// Full-screen layout area, built once in Start from the screen size at that moment. Most
	/// screens lay out inside it.
	/// </summary>
	private Rect myRect;
	/// <summary>
	/// A 100 by 20 rectangle centred on the screen. For example, at 800x600 it is (350, 290, 100,
	/// 20).
	/// </summary>
	private Rect rectBtnStart;

	//textures
	public Texture bmpBlack;

	//GUI Skins
	public GUISkin myGuiSkin;

	public Texture2D bmpBackground = null;
	public Texture2D bmpYouWin = null;
	public Texture2D bmpControl = null; 
	public Texture2D bmpSoundOn = null;
	public Texture2D bmpSoundOff = null;
	public Texture2D HeadIcon = null;
	public Texture2D WingIcon = null;
	public Texture2D TailIcon = null;
	public Texture2D bmpJoystickFireArrow = null;

	//audio files to play
	public AudioClip ButtonSound=null;
	public AudioClip MusTitle=null;
	public AudioClip MusGameplay=null;
	public AudioClip MusBoss=null; 
	public AudioClip MusDeath=null;

	//counters
	public float scorecount=0f;
	public bool KeysEnabled = false;
	
	/// <summary>
	/// Set in Awake by whichever GuiManager wakes, so a later one overwrites it.
	/// </summary>
	private static GuiManager instance;
	
	/// <summary>
	/// Seconds between entering STATE_PRE_GAMEOVER and showing the game-over screen. It is reset to
	/// 3 after it fires, so the next death waits the full time again.
	/// </summary>
	private float Count_GameOver = 3f;
	/// <summary>
	/// Works the same way for the win screen, with a reset to 4 after it fires.
	/// </summary>
	public float Count_PlayerWin = 4f;
	public float Count_Story = 10f;
	
	/// <summary>
	/// Tutorial step, compared against the STATETUT_ constants. Btn_EnterGame puts it back to 0.
	/// </summary>
	public int iTutorialState = 0;

	/// <summary>
	/// Normalized texture coordinates for the full-screen background images. OnGUITitle sets (0,
	/// 0.2, 1, 0.7), which shows the band from 20% to 90% of the texture's height. OnPlayerWin
	/// reuses whatever value is held at that point.
	/// </summary>
	public Rect rectAspect = new Rect(0f, 0f, 1f, 1f);

	public static GuiManager Instance
	{
		get
		{
			return instance;
		}
	}

	void Awake()
	{
		// Assigned in Awake so that other scripts' Start methods can already reach
		// GuiManager.Instance.
		instance = this;
	}
	
	// Use this for initialization
	void Start () 
	{
		//make the rectangles
		InitializeRectangles();
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Only one branch runs per frame, and GetButtonUp fires once on release, so a single press
		// cannot both pause and unpause.
		switch (Istate)
		{
		case ScrState.STATE_TITLE:
			//if they press start on the title
			if (Input.GetButtonUp("Start"))
			{
				Btn_EnterGame();
			}
			break;
		case ScrState.STATE_GAMEPLAY:
			//if they press start
			if (Input.GetButtonUp("Start") || Input.GetKeyUp(KeyCode.P))
			{
				// Only the state changes here. OnPaused draws the pause screen on the next OnGUI
				// pass.
				Main.Instance.SFX.PlayOneShot (ButtonSound);
				Istate = ScrState.STATE_PAUSED;
				Paused = true;
			}
			break;
		case ScrState.STATE_PRE_GAMEOVER:
			// Counts down with frame time. At 60 fps, about 180 frames pass before the game-over
			// screen appears.
			Count_GameOver -= Time.deltaTime;
			if (Count_GameOver <= 0)
			{
				audio.clip = MusDeath;
				audio.Play();
				// Bullet-tagged objects are destroyed as the death music starts, so none are left
				// once the game-over screen is up.
				foreach (GameObject bullet in GameObject.FindGameObjectsWithTag("Bullet"))
					Destroy(bullet);
				Paused=true;
				Istate = ScrState.STATE_GAMEOVER;
				Count_GameOver = 3f;
			}
			break;
		case ScrState.STATE_PRE_PLAYERWIN:
			Count_PlayerWin -= Time.deltaTime;
			if (Count_PlayerWin <= 0)
			{
				Istate = ScrState.STATE_PLAYERWIN;
				Paused=true;
				Count_PlayerWin = 4f;
			}
			break;
		case ScrState.STATE_TUTORIAL:
			// Only the intro page reacts, and only when Start is let go, so later steps keep their
			// progress.
			if (Input.GetButtonUp("Start") && iTutorialState == STATETUT_INTRO)
			{
				Paused = false;
				// Jumps from INTRO straight to PRESSSHIELD, the same value that OnGUITutIntro's
				// Start button sets as the literal 2.
				iTutorialState = STATETUT_PRESSSHIELD;
				Main.Instance.SFX.PlayOneShot (ButtonSound);
			}
			break;
		case ScrState.STATE_GAMEOVER:
			if ((Input.GetButtonUp("Start")) || (Input.GetKeyUp (KeyCode.Return)))
			{
				Paused=true;
				// Reloads the first scene in the build list.
				Application.LoadLevel(0);
			}
			break;
		case ScrState.STATE_PLAYERWIN:
			// This uses GetButton, not GetButtonUp, so a Start button that is still held moves on
			// to the credits at once.
			if (Input.GetButton("Start"))
			{
				Istate = ScrState.STATE_CREDITS;
				audio.Stop ();//stops the boss music
				Paused=true;
			}
			break;
		case ScrState.STATE_PAUSED:
			if ((Input.GetButtonUp("Start")) || Input.GetKeyUp(KeyCode.P))
			{
				Istate = ScrState.STATE_GAMEPLAY;
				Paused=false;
			}
			break;
		}
	}
	
	// Actually draw the GUI
	void OnGUI ()
	{
		// Applied on every call so that the named styles looked up below (Header, Tutorial,
		// BoxBlack and others) come from this skin.
		GUI.skin = myGuiSkin;
		
		// Unity can call OnGUI several times per frame, for layout, repaint and input events. Each
		// drawing method must therefore make the same GUILayout calls on every pass. A button's
		// action runs on the event that reports the click.
		switch (Istate)
		{
		case ScrState.STATE_TITLE:
			OnGUITitle();
			break;
		case ScrState.STATE_GAMEPLAY:
			OnGuiScore();
			OnGameplay();
			break;
		case ScrState.STATE_GAMEOVER:
			OnGUIGameOver ();
			break;
		case ScrState.STATE_PLAYERWIN:
			OnPlayerWin ();
			break;
		case ScrState.STATE_TUTORIAL:
			OnGuiTutorial();
			break;
		case ScrState.STATE_PAUSED:
			OnPaused ();
			break;
		case ScrState.STATE_CREDITS:
			ONGuiCredits();
			break;
		case ScrState.STATE_CONTROLS:
			ONGuiControls();
			break;
		}
	}

	void OnGameplay()
	{
		CheckJoystickCursor ();
	}

	/// <summary>
	/// Draws an aim marker out from the ship in the right stick's direction and hides the mouse
	/// cursor while the stick is in use. Once the stick returns to rest, the cursor is shown again.
	/// </summary>
	void CheckJoystickCursor()
	{
		float dirx = Input.GetAxis ("RHorizontal");
		float diry = Input.GetAxis ("RVertical");

		// Dead zone: at least one axis must exceed 0.3 in magnitude. For example, (0.2, -0.5)
		// counts because of its y value, while (0.2, 0.2) brings the mouse cursor back.
		if (dirx > 0.3f || dirx < -0.3f || diry > 0.3f || diry < -0.3f)
		{
			// The sign of the vertical axis is inverted before it is turned into a world offset.
			diry*=-1;
			Rect joyrect = new Rect (0,0,16,16);
			// The offset is four world units times the stick deflection. For example, full right
			// (1, 0) with the ship at (5, 2) gives the world point (9, 2).
			Vector2 pos = new Vector2 (dirx*4,diry*4);
			pos.x+=HeroShip.Instance.transform.position.x;
			pos.y+=HeroShip.Instance.transform.position.y;
			pos = Camera.main.WorldToScreenPoint(pos);
			joyrect.x = pos.x;
			// WorldToScreenPoint measures y from the bottom and GUI measures it from the top, so y
			// is flipped against Screen.height. The 16 by 16 marker's top-left corner sits at that
			// point.
			joyrect.y = Screen.height - pos.y;

			if (Screen.showCursor)
			{
				Screen.showCursor = false;
			}
			GUI.DrawTexture (joyrect,bmpJoystickFireArrow,ScaleMode.ScaleToFit);
		}

		else if (!Screen.showCursor)
		{
			Screen.showCursor = true;
		}
	}

	void OnGuiTutorial()
	{
		// Draws the panel for the current step. This class never moves iTutorialState beyond 2, so
		// reaching steps 3 to 5 depends on other code writing the public field.
		switch (iTutorialState)
		{
		case STATETUT_INTRO:
			OnGUITutIntro();
		break;
		case STATETUT_PRESSSHIELD:
			OnGUITutMeteor();
		break;
		case STATETUT_METEOR_RELEASE:
			// Set on every draw of this step, so movement keys switch on as soon as the release
			// hint appears.
			HeroShip.Instance.KeysEnabled = true;
			OnGUITutMeteorRelease();
			break;
		case STATETUT_ENERGY:
			OnGUITutEnergy();
		break;
		case STATETUT_DONE:
			OnGameplay();
		break;
		}
		// Runs on every tutorial step, not only DONE, so stick aiming works from the first hint
		// onward.
		CheckJoystickCursor ();
		
	}
	
	/// <summary>
	/// Story page, stacked with flexible space: a header, a boxed story text and a Start button.
	/// </summary>
	void OnGUITutIntro()
	{
		GUILayout.BeginArea(myRect);

		GUIContent myContent = new GUIContent ("An enemy known as the Gigas has appeared in the galaxy, giant sentient machines with immense power.\n\nWith the power to create machines, they amass an army to conquer the known galaxy.\n\nThese Gigas have been destroying planet after planet and the only one who can stop them are the Hunters.\n\nTake control of the Hunter who just lost his home and help him exact his revenge by using the power of gravity");

		GUILayout.FlexibleSpace();


		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();//left space flexible
		GUILayout.Box ("STORY",GUI.skin.GetStyle("Header"));
		GUILayout.FlexibleSpace();//right space flexible
		GUILayout.EndHorizontal();

		GUILayout.Space (20);
		GUILayout.FlexibleSpace();//above flexible

		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();//left space flexible
		GUILayout.Box(myContent,GUI.skin.GetStyle("BoxBlack"));
		GUILayout.FlexibleSpace();//right space flexible
		GUILayout.EndHorizontal();

		GUILayout.FlexibleSpace();

		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();//left space flexible

		if (GUILayout.Button ("Start"))
		{
			Paused = false;
			// Same effect as pressing Start in Update: unpauses and goes to step 2, passing over
			// PAN. Unlike the key path, it plays no button sound.
			iTutorialState=2;
		}
		GUILayout.FlexibleSpace();//right space flexible
		GUILayout.EndHorizontal();

		GUILayout.Space (20);
		GUILayout.EndArea();
	}
	
	void OnGUITutMeteor()
	{
		// Builds a fresh full-screen rectangle rather than using myRect, so it follows the current
		// screen size.
		GUILayout.BeginArea(new Rect (0,0,Screen.width,Screen.height));
		GUILayout.Space (20);
		
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();//left space flexible
		GUILayout.Box("Hold Left Mouse for Collector - Catch the Meteor",GUI.skin.GetStyle("Tutorial"));
		GUILayout.FlexibleSpace();//right space flexible
		GUILayout.EndHorizontal();
		
		// Flexible space pushes the second hint down to the bottom edge, leaving a 20 pixel gap
		// below it.
		GUILayout.FlexibleSpace();
		
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();//left space flexible
		GUILayout.Box("Aim your cursor at the mine",GUI.skin.GetStyle("Tutorial"));
		GUILayout.FlexibleSpace();//right space flexible
		GUILayout.EndHorizontal();
		
		GUILayout.Space (20);
		GUILayout.EndArea();
	}

	void OnGUITutMeteorRelease()
	{
		GUILayout.BeginArea(new Rect (0,0,Screen.width,Screen.height));
		GUILayout.Space (20);

		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();//left space flexible
		GUILayout.Box("Release the button to release the object - Use the AWSD keys to move.",GUI.skin.GetStyle("Tutorial"));
		GUILayout.FlexibleSpace();//right space flexible
		GUILayout.EndHorizontal();

		GUILayout.FlexibleSpace();

		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();//left space flexible
		GUILayout.Box("You will die if hit 3 times",GUI.skin.GetStyle("Tutorial"));
		GUILayout.FlexibleSpace();//right space flexible
		GUILayout.EndHorizontal();

		GUILayout.Space (20);
		GUILayout.EndArea();
	}
	
	void OnGUITutEnergy()
	{
		// Lays out inside myRect, unlike the two steps before it.
		GUILayout.BeginArea(myRect);
		GUILayout.Space (20);
		
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();//left space flexible
		GUILayout.Box("You can catch anything that's Red. Your Collector cannot catch anything Blue.",GUI.skin.GetStyle("Tutorial"));
		GUILayout.FlexibleSpace();//right space flexible
		GUILayout.EndHorizontal();
		
		GUILayout.FlexibleSpace();
		
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();//left space flexible
		GUILayout.Box("You can only hold 3 objects.",GUI.skin.GetStyle("Tutorial"));
		GUILayout.FlexibleSpace();//right space flexible
		GUILayout.EndHorizontal();
		
		GUILayout.Space (20);
		GUILayout.EndArea();
	}

	/// <summary>
	/// Black cover with GAME OVER above one row of buttons: either a checkpoint restart or Retry,
	/// then Main Menu.
	/// </summary>
	void OnGUIGameOver ()
	{
		GUI.DrawTexture (new Rect (0,0,Screen.width,Screen.height),bmpBlack);

		GUILayout.BeginArea(myRect);
		GUILayout.FlexibleSpace();//above flexible
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();//left space flexible
		GUILayout.Box("GAME OVER",GUI.skin.GetStyle("Header"));
		GUILayout.FlexibleSpace();//right space flexible
		GUILayout.EndHorizontal();
		GUILayout.Space (20);
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();

		// A checkpoint of exactly Vector3.zero counts as none. A checkpoint placed at the origin
		// therefore shows Retry instead.
		if (!HeroShip.Instance.CheckPoint.Equals(Vector3.zero))
		{
			if (GUILayout.Button("Restart from Checkpoint"))
			{
				RestartFromCheckPointButton();
			}
		}

		else{
			if (GUILayout.Button("Retry"))
			{
				Istate = ScrState.STATE_GAMEOVER;
				Paused = false;
				Application.LoadLevel(0);
			}
		}
		GUILayout.Space (20);
		MainMenuButton();
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		GUILayout.FlexibleSpace();//below flexible
		
		GUILayout.EndArea();
	}

	/// <summary>
	/// Performs the same steps as the pause screen's Main Menu button: reload scene 0, play the
	/// click sound, pause, and return to the title state.
	/// </summary>
	void MainMenuButton()
	{
		if (GUILayout.Button("Main Menu"))
		{
			Application.LoadLevel(0);
			Main.Instance.SFX.PlayOneShot (ButtonSound);
			Paused = true;
			Istate = ScrState.STATE_TITLE;
		}
	}
	/// <summary>
	/// Restores play without reloading the scene. It zeroes the score, moves the ship and camera to
	/// the checkpoint, clears enemies and bullets and re-enables spawner colliders. When
	/// bCheckpoint is set, it also restarts the boss fight. Finally it shows the ship again and
	/// sets the gameplay state and gameplay music.
	/// </summary>
	void RestartFromCheckPointButton()
	{
		scorecount=0;
		Paused = false;
		Istate = ScrState.STATE_GAMEPLAY;
		// The camera's stop state is restored from the ship's saved copy before either position
		// moves.
		CameraScript.Instance.StopState = HeroShip.Instance.LastCheckpointStopState;
		HeroShip.Instance.transform.position = HeroShip.Instance.CheckPoint;
		Vector3 pos = HeroShip.Instance.CheckPoint;
		// The camera keeps the checkpoint's x and y but sits at z = -30. For example, a checkpoint
		// at (40, 3, 0) puts the camera at (40, 3, -30).
		pos.z=-30;
		CameraScript.Instance.transform.position=pos;
		
		foreach (GameObject enemy in GameObject.FindGameObjectsWithTag ("Enemy"))
		{
			Destroy (enemy);
		}
		foreach (GameObject spawner in GameObject.FindGameObjectsWithTag ("Spawner"))
		{
			spawner.collider.enabled = true;
		}
		foreach (GameObject bullet in GameObject.FindGameObjectsWithTag ("Bullet"))
		{
			Destroy (bullet);
		}
		if (HeroShip.Instance.bCheckpoint)
		{
			//reset the music
			audio.clip = MusBoss;
			audio.Play ();
			//reset the boss
			GameObject boss = GameObject.Find("DragonS(Clone)");
			boss.GetComponent<Boss>().Hp = boss.GetComponent<Boss>().MaxHp;
			HeroShip.Instance.Istate = 0;//reset the ship or the mouse will be active
			CameraScript.Instance.bMoveForward = true;
			// With bMoveForward set, the camera's forward movement is started again for the boss
			// section.
			CameraScript.Instance.MoveForward ();

			// Energy weapons are cleared only in the boss case.
			foreach (GameObject ew in GameObject.FindGameObjectsWithTag ("EnergyWeapon"))
			{
				Destroy (ew);
			}
		}
		//enable the player
		HeroShip.Instance.Head.renderer.enabled=true;
		HeroShip.Instance.Tail.renderer.enabled=true;
		HeroShip.Instance.Wings.renderer.enabled=true;
		HeroShip.Instance.collider.enabled = true;
		// The death flag is cleared only after the parts, collider and shield are restored.
		HeroShip.Instance.ImDead = false;
		HeroShip.Instance.Shield.SetActive(true);
		
		//start game
		Istate = ScrState.STATE_GAMEPLAY;
		HeroShip.Instance.Istate = 0;
		//change music to gameplay
		audio.clip = MusGameplay;
		audio.Play();
	}

	void OnGUITitle ()
	{
		// The title always resets the texture window, which also fixes the band that the win
		// screen later uses.
		rectAspect = new Rect (0f, 0.2f, 1f, 0.7f);

		GUI.DrawTexture (new Rect (0,0,Screen.width,Screen.height),bmpBlack);
		GUI.DrawTextureWithTexCoords (new Rect (0,0,Screen.width,Screen.height),bmpBackground,rectAspect);

		//Start Game
		GUILayout.BeginArea(myRect);
		
		GUILayout.FlexibleSpace();//above flexible
		GUILayout.Space (20f);

		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();//left space flexible
		GUILayout.Box("Gravity Array",GUI.skin.GetStyle("Title"));
		GUILayout.FlexibleSpace();//right space flexible
		GUILayout.EndHorizontal();
		
		GUILayout.Space (20);
		GUILayout.FlexibleSpace();//below flexible
		
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();//left space flexible
		if (GUILayout.Button("Start", GUILayout.Width (100f))) 
		{
			Btn_EnterGame ();
		}
		GUILayout.FlexibleSpace();//right space flexible
		GUILayout.EndHorizontal();

		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();//left space flexible

		if (GUILayout.Button("Credits",GUILayout.Width (100f)))
		{
			Main.Instance.SFX.PlayOneShot (ButtonSound);
			Paused = true;
			Istate = ScrState.STATE_CREDITS;
		}

		GUILayout.FlexibleSpace();//right space flexible
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();//left space flexible

		if (GUILayout.Button("Controls",GUILayout.Width (100f)))
		{
			Main.Instance.SFX.PlayOneShot (ButtonSound);
			Paused = true;
			Istate = ScrState.STATE_CONTROLS;
		}
		
		GUILayout.FlexibleSpace();//right space flexible
		GUILayout.EndHorizontal();
		
		GUILayout.FlexibleSpace();//below flexible

		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		GUILayout.Box ("Version 1.2",GUI.skin.GetStyle("Black Text"));
		GUILayout.EndHorizontal();

		GUILayout.EndArea();

		// The two buttons below are drawn outside the layout area, at fixed screen positions.
		GuruButton();

		SoundButtons();
	}

	/// <summary>
	/// Toggles this object's AudioSource between volume 0 and 1 with a 40 by 40 button placed 10
	/// pixels from the top right. Any nonzero volume shows the on icon, and muting sets the volume
	/// to exactly 0. Sounds played through Main.Instance.SFX are not changed here.
	/// </summary>
	void SoundButtons()
	{

		if (audio.volume > 0)
		{
			if (GUI.Button(new Rect(Screen.width -50,10,40,40),bmpSoundOn))
			{
				audio.volume = 0;
			}
		}
		else
		{
			if (GUI.Button (new Rect (Screen.width - 50,10,40,40),bmpSoundOff))
			{
				audio.volume = 1f;
			}
		}
	}

	void OnPlayerWin ()
	{
		GUI.DrawTexture (new Rect(0,0,Screen.width,Screen.height),bmpBlack);
		GUI.DrawTextureWithTexCoords (new Rect (0,0,Screen.width,Screen.height),bmpYouWin,rectAspect);

		// Centered panel, half the screen in each direction, starting 30% down. At 1280x720 it is
		// (320, 216, 640, 360).
		Rect BorderRect = new Rect (Screen.width * 0.25f, Screen.height * 0.3f, Screen.width * 0.5f, Screen.height * 0.5f);
		GUILayout.BeginArea(BorderRect, GUI.skin.GetStyle("BoxBlack"));
		GUILayout.FlexibleSpace();//above flexible
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();//left space flexible
		GUILayout.Box("You Win!",GUI.skin.GetStyle("Header"));
		GUILayout.FlexibleSpace();//right space flexible
		GUILayout.EndHorizontal();
		GUILayout.Space (20);
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();//left space flexible
		GUILayout.Box("Congratulations you defeated one of the Gigas however this is not the end of the journey... ");
		GUILayout.FlexibleSpace();//right space flexible
		GUILayout.EndHorizontal();
		// The extra unlock line appears only while the Easteregg flag is set.
		if (Easteregg.Instance.bDreambot3000)
		{
			GUILayout.Space(20);
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();//left space flexible
			GUILayout.Box("You've unlocked the Dreambot 3000 Ship!");
			GUILayout.FlexibleSpace();//right space flexible
			GUILayout.EndHorizontal();
		}
		GUILayout.Space (20);
		GUILayout.Box("Thanks for playing");
		GUILayout.Space (20);
		GUILayout.Box("Final Score:"+scorecount);
		GUILayout.Space (20);
		
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();//left space flexible
		
		if (GUILayout.Button("Credits"))
		{	
			Main.Instance.SFX.PlayOneShot (ButtonSound);
			Paused = true;
			Istate = ScrState.STATE_CREDITS;
		}
		
		GUILayout.FlexibleSpace();//right space flexible
		GUILayout.EndHorizontal();
		
		GUILayout.FlexibleSpace();//below flexible
		GUILayout.EndArea();
	}
	void OnPaused ()
	{
		GUI.DrawTexture (new Rect (0,0,Screen.width,Screen.height),bmpBlack);
		GUILayout.BeginArea(myRect);
		GUILayout.FlexibleSpace();
		
		//title
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		GUILayout.Box("Paused", GUI.skin.GetStyle ("Header"));
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		
		GUILayout.Space (20);
		
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		if (GUILayout.Button("Resume"))
		{
			Main.Instance.SFX.PlayOneShot (ButtonSound);
			Paused = false;
			Istate = ScrState.STATE_GAMEPLAY;
		}
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		if (GUILayout.Button("Main Menu"))
		{
			Application.LoadLevel(0);
			Main.Instance.SFX.PlayOneShot (ButtonSound);
			Paused = true;
			Istate = ScrState.STATE_TITLE;
		}
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		
		GUILayout.FlexibleSpace();
		GUILayout.EndArea();

		// The pause screen reuses the title's sound toggle.
		SoundButtons();
	}

	/// <summary>
	/// Splits the screen below a 20 pixel margin into a title band (30% of the height), two
	/// side-by-side columns (40%) and a lower band (30%). At 1000x600 these are (20, 20, 960, 180),
	/// (20, 200, 490, 240), (520, 200, 490, 240) and (20, 440, 960, 180).
	/// </summary>
	void ONGuiCredits()
	{
		GUI.DrawTexture (new Rect(0,0,Screen.width,Screen.height),bmpBlack);

		Rect rTitle = new Rect (20,20, Screen.width - 40, Screen.height * 0.3f);
		Rect rMiddleLeft = new Rect (20, rTitle.yMax, Screen.width / 2 - 10, Screen.height *0.4f);
		Rect rMiddleRight = new Rect (rMiddleLeft.xMax + 10, rTitle.yMax, Screen.width /2 - 10, Screen.height * 0.4f);
		Rect rLower = new Rect (20, rMiddleLeft.yMax, Screen.width - 40, Screen.height *0.3f);

		GUILayout.BeginArea(rTitle);

		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		GUILayout.Box ("Credits", GUI.skin.GetStyle ("Header"));
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		
		GUILayout.Space (10);
		
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();//left space flexible
		GUILayout.Box ("Made by Dana Whitlock");
		GUILayout.FlexibleSpace();//right space flexible
		GUILayout.EndHorizontal();
		
		GUILayout.Space (20);
		
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();//left space flexible
		GUILayout.Box ("ARTISTS: Kira Osei, Dana Whitlock");
		GUILayout.FlexibleSpace();//right space flexible
		GUILayout.EndHorizontal();
		
		GUILayout.Space (20);
		
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();//left space flexible
		GUILayout.Box ("TITLE/STAGE MUSIC: Tomas Reyna");
		GUILayout.Space (20);
		GUILayout.Box ("BOSS MUSIC: ZX42");
		GUILayout.FlexibleSpace();//right space flexible
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();//left space flexible
		// The link is opened both through OpenURL and through browser JavaScript. ExternalEval
		// only has an effect in a build that runs inside a web page.
		if (GUILayout.Button("His Profile: http://composer.example/"))
		{
			Application.OpenURL ("http://composer.example/");
			Application.ExternalEval ("window.open('http://composer.example/','_blank')");
		}
		GUILayout.FlexibleSpace();//right space flexible
		GUILayout.EndHorizontal();
		
		GUILayout.Space (20);
		
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();//left space flexible
		GUILayout.Box ("SOUND EFFECTS: www.freesounds.org ");
		GUILayout.FlexibleSpace();//right space flexible
		GUILayout.EndHorizontal();
		
		GUILayout.Space (20);
		
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();//left space flexible
		GUILayout.Box ("PRODUCER: Neil Varga");
		GUILayout.FlexibleSpace();//right space flexible
		GUILayout.EndHorizontal();
		
		GUILayout.Space (20);
		
		GUILayout.FlexibleSpace();//below flexible

		GUILayout.EndArea();


		GUILayout.BeginArea(rMiddleLeft);
		GUILayout.Box ("PLAYTESTERS:");
		GUILayout.Box ("Tomas Reyna");
		GUILayout.Box ("Ivan Colter");
		GUILayout.Box ("Peter Lund");
		GUILayout.Box ("Kira Osei");
		GUILayout.Box ("Evan Moss");
		GUILayout.Box ("Luis R");
		GUILayout.Box ("Karl Ostrow");
		GUILayout.Box ("Dale Finch");
		GUILayout.Box ("Ray Tolan");
		GUILayout.Box ("Gavin Marsh");
		GUILayout.Box ("Colin Ashby");
		GUILayout.Box ("Victor Lane");
		GUILayout.EndArea();

		// The right column continues the list from the left column. Flexible space at its end
		// keeps the names packed at the top.
		GUILayout.BeginArea (rMiddleRight);
		GUILayout.Box ("Henry Wade Bristow");
		GUILayout.Box ("Sal Dorsey");
		GUILayout.Box ("Nick Harlan");
		GUILayout.Box ("Ethan Kowal");
		GUILayout.Box ("Sam Trevick");
		GUILayout.Box ("Rory Lindqvist");
		GUILayout.Box ("Nadia Fern");
		GUILayout.Box ("Hugo Brandt");
		GUILayout.Box ("Neil Varga");
		GUILayout.Box ("Adam Quill");
		GUILayout.Box ("Tara Voss");
		GUILayout.Box ("Mira Holt");
		GUILayout.FlexibleSpace();
		GUILayout.EndArea();

		GUILayout.BeginArea(rLower);
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		GUILayout.Box("EXECUTIVE PRODUCER: Simon Hale");
		GUILayout.FlexibleSpace();//right space flexible
		GUILayout.EndHorizontal();
		
		GUILayout.FlexibleSpace();

		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		if (GUILayout.Button("Main Menu"))
		{	
			Main.Instance.SFX.PlayOneShot (ButtonSound);
			Paused = true;
			Application.LoadLevel(0);
		}

		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		
		GUILayout.FlexibleSpace();//below flexible
		GUILayout.EndArea();
	}

	/// <summary>
	/// The control picture is drawn as a square as tall as the screen at the left edge. The header
	/// and the Back button then lay out over it in myRect.
	/// </summary>
	void ONGuiControls()
	{
		//Rectangle of Control Pic
		Rect rControls = new Rect(0, 0, Screen.height, Screen.height);
		
		GUI.DrawTexture (new Rect(0,0,Screen.width,Screen.height),bmpBlack);
		GUI.Box (rControls, bmpControl, GUI.skin.GetStyle ("CenteredImage"));
		
		GUILayout.BeginArea(myRect);
		
		GUILayout.Space (20);
		
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		GUILayout.Box("Controls",GUI.skin.GetStyle("Header"));
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		
		GUILayout.FlexibleSpace();
		
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		if (GUILayout.Button("Back"))
		{	
			Main.Instance.SFX.PlayOneShot (ButtonSound);
			Paused = true;
			Istate = ScrState.STATE_TITLE;
		}
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		
		GUILayout.Space (20);
		
		GUILayout.EndArea();
	}
	
	/// <summary>
	/// Flexible space above the box pushes the score to the bottom of myRect.
	/// </summary>
	void OnGuiScore()
	{
		GUILayout.BeginArea(myRect);
		
		GUILayout.FlexibleSpace();
		GUILayout.Box("SCORE: "+scorecount,GUI.skin.GetStyle("Header"));
		GUILayout.EndArea();
	}

	/// <summary>
	/// Called once from Start, so both rectangles keep the screen size measured then.
	/// </summary>
	private void InitializeRectangles()
	{
		float ScreenWidth = Screen.width * 0.4f;
		float ScreenHeight = Screen.height * 0.4f;
		
		myRect = new Rect (0,0,Screen.width,Screen.height);//this is the rect where the gui will be placed
		myRect.x = 0;
		myRect.y = 0;
		
		ScreenWidth = 100;
		ScreenHeight = 20;
		// Centered by subtracting half of the 100 by 20 size from the screen centre.
		rectBtnStart = new Rect(Screen.width/2-ScreenWidth/2,Screen.height/2-ScreenHeight/2,ScreenWidth,ScreenHeight);
	}

	/// <summary>
	/// Square button whose side is a tenth of the screen width, sitting 10 pixels from the left and
	/// bottom edges. At 1280x720 it is (10, 582, 128, 128).
	/// </summary>
	protected void GuruButton()
	{
		
		if (GUI.Button( new Rect(10,Screen.height - 10 - Screen.width/10, Screen.width/10, Screen.width /10), string.Empty, GUI.skin.GetStyle ("GuruButton")))
		{
			Application.OpenURL ("http://studio.example");
			Application.ExternalEval ("window.open('http://studio.example','_blank')");
		}
	}

	/// <summary>
	/// Shared by the title's Start button and the Start key. Both reset the tutorial to the intro
	/// and start the gameplay music. Paused is left as it was, so play stays paused until the
	/// intro's Start is pressed.
	/// </summary>
	private void Btn_EnterGame ()
	{
		Main.Instance.SFX.PlayOneShot (ButtonSound);
		iTutorialState=0;
		//play gameplay music
		audio.clip = MusGameplay;
		audio.Play ();
		Istate = ScrState.STATE_TUTORIAL;
	}
}
