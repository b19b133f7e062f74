/*
 * Draws the main menu with Unity's immediate-mode GUI. Start loads the OK and Cancel textures and
 * restores the saved sound setting. OnGUI then draws the play and sound buttons on every GUI pass.
 * Once Escape is pressed, it also draws an exit dialog on top. The sound choice is stored in the
 * "gameSound" player preference as 1 or 0, and custom style 3 of menuSkin shows its state.
 */
using UnityEngine;

public class StartGUI : MonoBehaviour
{
	#region public global variables

	public GUISkin menuSkin;
	public static bool isMenuAds = true;
	public GameObject sci;

	[System.Serializable]
	public class TouchButton
	{
		public GUITexture texture;
		public float alphaButtonDown = 0.2f;
		public float alphaButtonReleased = 1.0f;
	}

	public TouchButton Play;
	public TouchButton MoreGame;
	public TouchButton Share;
	public TouchButton Rate;
	

	#endregion
	
	#region private global variables

	private bool ExitStatus;
	
	public GUIStyle OK;
	
	
	private Texture2D OkNormal,OkHover;
	
	public GUIStyle Cancel;
	
	
	private Texture2D CancelNormal,CancelHover;
	
	private Texture2D soundOff,soundOn;
	
	public GUIStyle ExitDialog;
	
	private bool gameSound ;
	
	private Rect rectLayout = new Rect(0, 0, Screen.width, Screen.height);
	
	
	
	
	
	#endregion
	void Start(){
		LoadTextures ();
		//If sound is on, then set style of sound button to On
		gameSound = PlayerPrefs.GetInt("gameSound", 1) == 1;
		if(gameSound)
			menuSkin.customStyles[3].normal.background = soundOn;
	}
	
	  
	
	//Loads all the textures
	
	private void LoadTextures()
	{
		//Load textures from resources
		OkNormal =  Resources.Load("ok") as Texture2D;
		OkHover = Resources.Load ("ok_hover") as Texture2D;

		CancelNormal =  Resources.Load("cancel") as Texture2D;
		CancelHover =  Resources.Load("cancel_hover") as Texture2D;
		soundOn = Resources.Load("unmute_dark") as Texture2D;
		soundOff =Resources.Load ("mute_dark")as Texture2D;

		//Assign the loaded textures to GUI Styles  
		OK.normal.background = OkNormal;
		OK.hover.background = OkHover;


		Cancel.normal.background = CancelNormal;
		Cancel.hover.background = CancelHover;
	}
	
		
	
	
	
	//calback to draw the GUI
	void OnGUI()
	{
		// The button starts at 0.375 of the screen width and is a quarter of the width wide, so it
		// sits near the centre. A click loads scene index 1 from the build settings.
		if(GUI.Button(new Rect( (0.1875f*Screen.width)+(0.1875f*Screen.width), (0.15f*Screen.height) , (0.25f*Screen.width), (0.41666666f*Screen.height)),string.Empty,menuSkin.customStyles[0]))
		{
			Application.LoadLevel(1);
		}
		
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			// This only sets the flag, so the dialog below stays open across frames until Cancel
			// clears it.
			ExitStatus=true;
		}
		
		if (GUI.Button (new Rect ((0.15625f*Screen.width)+(0.0625f*Screen.width)+(0.1875f*Screen.width), 0.675f*Screen.height, 0.1875f*Screen.width, 0.3125f*Screen.height), string.Empty, menuSkin.customStyles [3])) {
			// Each toggle writes the preference at once and swaps the icon, so the button always
			// matches the stored value.
			gameSound=!gameSound;
			if(gameSound)
			{
				PlayerPrefs.SetInt("gameSound", 1);
				menuSkin.customStyles[3].normal.background = soundOn;
			}
			else 
			{
				PlayerPrefs.SetInt("gameSound", 0);
				menuSkin.customStyles[3].normal.background = soundOff;
			}
		}
		if(ExitStatus)
		{
			GUI.Box(new Rect(Screen.width*0.2f, Screen.height*0.2f, Screen.width*0.6f, Screen.height*0.6f), string.Empty);
			GUI.Box(new Rect(Screen.width*0.5f,Screen.height*0.3f,0,0), "Do you want to Exit? ",ExitDialog);
			if(GUI.Button(new Rect(Screen.width*0.3f,Screen.height*0.45f,Screen.width*0.125f,Screen.height*(60/288f)),string.Empty,OK))
			{
				Application.Quit();
			}
			else if(GUI.Button(new Rect(Screen.width*0.58f,Screen.height*0.45f,Screen.width*0.125f,Screen.height*(60/288f)),string.Empty,Cancel))
			{
				ExitStatus = false;
			}
		}
	}
}
