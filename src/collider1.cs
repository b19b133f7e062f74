/*
 * Runs one level of the driving game. It counts the player's remaining chances, detects the end of
 * the level from collisions, and draws the failed or complete panel. Start loads the textures and
 * moves the rigidbody's centre of mass to height 0. OnCollisionEnter sets status to "failed" or
 * "complete" and freezes time. OnGUI reads status on every GUI pass, shows the matching panel and
 * saves the best result; on a button press it restores the time scale and loads the next scene.
 */
using UnityEngine;

public class collider1 : MonoBehaviour {
	/// <summary>
	/// Starts at 3 on each level load. The value left at the finish also picks the star image and
	/// the saved score.
	/// </summary>
	private int chance = 3;				
	
	string status = string.Empty;
	
	private int leveltrack;
	private string levelname;
	private string[] levelNameArray;
	
	Texture failedlogo;
	
	public static bool paused = false;
	public GUIStyle Menu;
	
	private Texture2D menuNormal,menuHover;
	
	public GUIStyle Retry;
	
	
	private Texture2D RetryNormal,RetryHover;
	public GUIStyle Restart;
	
	
	private Texture2D RestartNormal,RestartHover;
	
	public GUIStyle next;
	
	
	private Texture2D nextNormal,nextHover;
	Texture threeStar, twoStar, oneStar;
	
	
	bool timee = false;
	float startTime,endTime,ResultTime;
	
	private bool isDeathAds = true;
	private bool isCompleteAds = true;
	
	
	public GUIText chancetext;
	/// <summary>
	/// Set in Start, so hits in the first 3 seconds of the level cost no chance. For example, a hit
	/// at 1 s is ignored, while one at 4 s counts and restarts the 3 second window.
	/// </summary>
	private float lastTime;
	
	
	void Start () {
		
		isDeathAds = true;
		isCompleteAds = true;
		paused = false;
		threeStar = Resources.Load ("threeStar") as Texture;
		twoStar = Resources.Load ("twoStar") as Texture;
		oneStar = Resources.Load ("oneStar") as Texture;
		
		failedlogo= Resources.Load("failed") as Texture;
		
		
		menuNormal = Resources.Load ("menu") as Texture2D;
		menuHover = Resources.Load ("menu_hover") as Texture2D;

		RetryNormal = Resources.Load ("retry") as Texture2D;
		RetryHover = Resources.Load ("retry_hover") as Texture2D;

		RestartNormal = Resources.Load ("restart_normal") as Texture2D;
		RestartHover = Resources.Load ("restart_hover") as Texture2D;
		
		nextNormal = Resources.Load ("next") as Texture2D;
		nextHover = Resources.Load ("next_hover") as Texture2D;
		
		//Assign the loaded textures to GUI Styles  
		Menu.normal.background = menuNormal;
		Menu.hover.background = menuHover;
		
		
		Retry.normal.background = RetryNormal;
		Retry.hover.background = RetryHover;
		
		
		Restart.normal.background = RestartNormal;
		Restart.hover.background = RestartHover;
		
		next.normal.background = nextNormal;
		next.hover.background = nextHover;
		lastTime=  Time.time;
		// Keeps the x and z of the computed centre of mass but puts it at y = 0 in local space.
		rigidbody.centerOfMass = new Vector3(rigidbody.centerOfMass.x, 0, rigidbody.centerOfMass.z);
		
	}
	
	/*Collision Checking 
	if a car collides with obstacles or other cars, chances are decremented by 1
	(at most once every 3 seconds); when no chances are left the game is over*/
	void OnCollisionEnter(Collision c)
	{
		
		if(c.gameObject.tag == "otherCars")
		{ 
			float timePassed = Time.time - lastTime;

			if(timePassed >=3)
			{
				lastTime = Time.time;
				chance --;
				chancetext.text = "Chances: "+chance.ToString();
				if(chance < 1) 
				{
					// Time.timeScale 0 freezes physics, so no further collisions arrive after
					// failure. Every button sets it back to 1 before loading.
					Time.timeScale=0;
					status = "failed";
					if(isDeathAds )
					{
						print ("Death Ad");
						isDeathAds = false;
					}
				}
				else if(chance > 0 )
					Time.timeScale=1;
			}
		}
		
		// Handled the same way as otherCars. Both tags share one lastTime window, so a counted hit
		// of either kind blocks the other for 3 seconds.
		if(c.gameObject.tag == "colliders")
		{
			float timePassed = Time.time - lastTime;
			
			if(timePassed >=3)
			{
				lastTime = Time.time;
				chance --;
				chancetext.text = "Chances: "+chance.ToString();
				if(chance < 1) 
				{
					Time.timeScale=0;
					status = "failed";
					if(isDeathAds )
					{
						print ("Death Ad");
						isDeathAds = false;
					}
				}
				else if(chance > 0 )
					Time.timeScale=1;
			}
		}
		
		// Reaching the object named win1 completes the level with no cooldown check, even right
		// after a counted hit.
		if(c.gameObject.name == "win1")
		{
			
			status = "complete";
			Time.timeScale = 0;
			if(isCompleteAds)
			{
				isCompleteAds = false;
			}
		}
		
	}
	
	
	void OnGUI()
	{
		GUI.depth = 0;
		// A static flag on collisionDtection can also fail the level, whatever the chance count.
		if(collisionDtection.collisionDetect)
			status = "failed";
		if(status == "failed")
		{
			
			paused = true;
			GUI.Box(new Rect(Screen.width*0.2f,Screen.height*0.2f,Screen.width*0.6f,Screen.height*0.6f),string.Empty);
			GUI.Label(new Rect(Screen.width*0.5f-Screen.width*0.375f/2,Screen.height*0.28f,Screen.width*0.375f,Screen.width*0.375f*0.2166065f),failedlogo);
			if(GUI.Button(new Rect(Screen.width*0.3f,Screen.height*0.45f,Screen.width*0.125f,Screen.height*(60/288f)),string.Empty,Menu))
			{
				Debug.Log ("Main Menu Ads");
				// Sends the message to the scene object named Ads before leaving. Levels are
				// loaded by name, so this component starts again from its Start values.
				GameObject.Find("Ads").SendMessage ("ShowInterstitial");
				Time.timeScale = 1;
				Application.LoadLevel("main");
			}
			
			else if(GUI.Button(new Rect(Screen.width*0.58f,Screen.height*0.45f,Screen.width*0.125f,Screen.height*(60/288f)),string.Empty,Retry))
			{
				Debug.Log ("Restart Ads");
				GameObject.Find ("Ads").SendMessage ("ShowAds");
				Time.timeScale = 1;
				Application.LoadLevel(Application.loadedLevelName);
				
			}
		}
		else if(status == "complete")
		{
			paused = true;
			GUI.Box(new Rect(Screen.width*0.2f,Screen.height*0.2f,Screen.width*0.6f,Screen.height*0.6f),string.Empty);
			// A missing key reads as 0, so the first completion always saves. For example, with 2
			// stored, finishing with 3 stores 3, while finishing with 1 leaves 2.
			if(PlayerPrefs.GetInt(Application.loadedLevelName)<=chance){
				PlayerPrefs.SetInt(Application.loadedLevelName, chance);
			}
			if(chance == 3)
			{
				// The height is the width times 256/772, which keeps the star image at that
				// proportion on any screen size.
				GUI.Label (new Rect(Screen.width*0.35f,Screen.height*0.3f,Screen.width*0.3f,Screen.width*0.3f*256/772),threeStar);
			}
			else if(chance == 2)
			{
				GUI.Label (new Rect(Screen.width*0.35f,Screen.height*0.3f,Screen.width*0.3f,Screen.width*0.3f*256/772),twoStar);
			}
			else if(chance == 1)
			{
				GUI.Label (new Rect(Screen.width*0.35f,Screen.height*0.3f,Screen.width*0.3f,Screen.width*0.3f*256/772),oneStar);
			}
			if(GUI.Button(new Rect(Screen.width*0.26f,Screen.height*0.5f,Screen.width*0.125f,Screen.height*(60/288f)),string.Empty,Menu))
			{
				Debug.Log ("Main Menu Ads");
				GameObject.Find ("Ads").SendMessage ("ShowInterstitial");
				Time.timeScale = 1;
				Application.LoadLevel("main");
			}
			else if(GUI.Button(new Rect(Screen.width*0.5f-Screen.width*0.125f/2,Screen.height*0.5f,Screen.width*0.125f,Screen.height*(60/288f)),string.Empty,Restart))
			{
				Debug.Log ("Restart Ads");
				GameObject.Find ("Ads").SendMessage ("ShowAds");
				Time.timeScale = 1;
				Application.LoadLevel(Application.loadedLevelName);
				
			}
			else if(GUI.Button(new Rect(Screen.width*0.615f,Screen.height*0.5f,Screen.width*0.125f,Screen.height*(60/288f)),string.Empty,next))
			{
				Debug.Log ("Next Ads");
				GameObject.Find ("Ads").SendMessage ("ShowInterstitial");
				
				levelname =  Application.loadedLevelName;
				levelNameArray = levelname.Split('_');
				// Expects scene names like level_4: splitting on '_' gives "4", so the next scene
				// is level_5. The name needs a number after its first underscore.
				leveltrack = int.Parse(levelNameArray[1]);
				
				leveltrack++;
				
				// Only levels 1 to 11 are loaded. Past that, the button logs and stays on this
				// screen with time still frozen.
				if(leveltrack>0 && leveltrack<12)
				{
					Time.timeScale = 1;
					Application.LoadLevel("level_"+leveltrack);
				}
				else
				{
					print ("Game End ");
				}
			}
		}
	}
}
