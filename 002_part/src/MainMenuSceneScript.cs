/*
 * Runs the main menu scene. Start sets landscape orientation and, on Android, creates a native
 * exit dialog through a Java class. It may also open a rate-us prompt, choose the music and sound
 * button textures from saved prefs, attach touch handlers to the scene buttons and start their
 * iTween intro animations. The static disableButtons flag is raised while the prompt is open and
 * cleared when either of its buttons is clicked. OnGUI draws the prompt each frame while it is
 * shown, and the click handlers play a touch sound, with some loading scenes by build index.
 */
using UnityEngine;

public class MainMenuSceneScript : MonoBehaviour
{
	/// <summary>
	/// Static so other scripts can read it; Start resets it to false, showing the rate-us prompt
	/// sets it to true, and either prompt answer clears it.
	/// </summary>
	public static bool disableButtons = false;
	private RateUsDialog rateusDialog;

	public Texture2D background_mainMenu;
	public Texture2D mainMenu_logo;

	public GUISkin skin_mainmenu_music;
	public GUISkin skin_mainmenu_sound;
	public GUISkin skin_mainmenu_play;
	public GUISkin skin_mainmenu_coinshop;
	public GUISkin skin_mainmenu_help;
	public GUISkin skin_mainmenu_more;
	public GUISkin skin_mainmenu_topapps;
	public GUISkin skin_mainmenu_feedback;

	private bool trig;
	private float time;
	public AudioClip sound_touch;
	public Texture2D light1;
	
	GameObject PlayButton;
	GameObject FeedbackButton;
	GameObject MoreButton;
	GameObject TopappsButton;

	private AndroidJavaClass exitClass;
	private AndroidJavaObject exitClassObject;
	
	private void OnApplicationQuit()
	{
	}
	
	/// <summary>
	/// Sets the "levels" pref to 20, sets car1 through car4 to 1 and sets the unlock_all flag, then
	/// saves all of them at once.
	/// </summary>
	private void UnlockAll()//解锁所有关卡
	{
		PlayerPrefs.SetInt("levels", 20);
		for(int i = 1;i <= 4;i++)
		{
			PlayerPrefs.SetInt("car" + i, 1);
		}
		PlayerPrefs.SetInt("unlock_all", 1);
		PlayerPrefs.Save();
	}
	
	void Start()
	{
		
		// The Java class only exists in an Android build, so it is only reached there; its static
		// instance() returns the object on which CreateExitDialog is called.
		if(Application.platform == RuntimePlatform.Android){
			exitClass=new AndroidJavaClass("com.unity.exitdialog.MainActivity");
			exitClassObject = exitClass.CallStatic<AndroidJavaObject>("instance");
			exitClassObject.Call("CreateExitDialog");
		}
		disableButtons = false;
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		rateusDialog = null;
		// The prompt opens only when the stored "rateus" value is exactly 2. Resetting it to 0
		// before showing keeps the prompt from opening again on the next Start until the value
		// reaches 2 once more.
		if(PlayerPrefs.GetInt("rateus",0) == 2 && PlayerPrefs.GetInt("rateus",0) != -1)
		{
			PlayerPrefs.SetInt("rateus",0);
			rateusDialog = new RateUsDialog();
			rateusDialog.RateUs_Button_Later_OnClick += RateUs_Button_Later_OnClick;
			rateusDialog.RateUs_Button_Sure_OnClick += RateUs_Button_Sure_OnClick;
			rateusDialog.Show();
			time = Time.time;
			disableButtons = true;
		}
		//声音设置
		if(PlayerPrefs.GetInt("music",1) == 1){
			// The default of 1 means a player who has never changed the setting gets the "on"
			// texture for both normal and pressed states.
			skin_mainmenu_music.button.normal.background = (Texture2D)Resources.Load(" MainMenu/sound1", typeof(Texture2D));
			skin_mainmenu_music.button.active.background = (Texture2D)Resources.Load(" MainMenu/sound1", typeof(Texture2D));
		}else{
			skin_mainmenu_music.button.normal.background = (Texture2D)Resources.Load("Score Board/score_sound1", typeof(Texture2D));
			skin_mainmenu_music.button.active.background = (Texture2D)Resources.Load("Score Board/score_sound1", typeof(Texture2D));
		}

		if(PlayerPrefs.GetInt("sound",1) == 1){
			skin_mainmenu_sound.button.normal.background = (Texture2D)Resources.Load("Score Board/score_sound1", typeof(Texture2D));
			skin_mainmenu_sound.button.active.background = (Texture2D)Resources.Load("Score Board/score_sound1", typeof(Texture2D));
		}else{
			skin_mainmenu_sound.button.normal.background = (Texture2D)Resources.Load(" MainMenu/sound1", typeof(Texture2D));
			skin_mainmenu_sound.button.active.background = (Texture2D)Resources.Load(" MainMenu/sound1", typeof(Texture2D));
		}
			
		//广告标志
			PlayerPrefs.SetInt("ads",1);
			PlayerPrefs.Save();
		
		// The scene must contain objects named PlayButton, FeedbackButton and MoreButton that
		// carry a Button component, or these lines fail. TopappsButton is only cached, with no
		// handler attached.
		GameObject.Find("PlayButton").GetComponent<Button>().TouchDown_Click_Event += Play_ButtonClick;
		GameObject.Find("FeedbackButton").GetComponent<Button>().TouchDown_Click_Event += Feedback_ButtonClick;
		GameObject.Find("MoreButton").GetComponent<Button>().TouchDown_Click_Event += More_ButtonClick;
		PlayButton = GameObject.Find("PlayButton");
		FeedbackButton = GameObject.Find("FeedbackButton");
		MoreButton = GameObject.Find("MoreButton");
		TopappsButton = GameObject.Find("TopappsButton");
		// The Play button grows to full size in 0.5 s and then iTween calls f1 on this object by
		// name. Feedback and More start after 0.7 s and 0.9 s delays, so the buttons appear one
		// after another.
		iTween.ScaleTo(PlayButton.transform.gameObject,iTween.Hash("scale",new Vector3(1f,1f,1f),  "time" , 0.5f,"easetype" , iTween.EaseType.easeOutBack,"oncomplete","f1","oncompletetarget",transform.gameObject));
		iTween.PunchRotation(PlayButton.transform.gameObject,iTween.Hash("amount",new Vector3(0,0,40f), "time",2f));
		
		iTween.ScaleTo(FeedbackButton.transform.gameObject,iTween.Hash("scale",new Vector3(1f,1f,1f), "delay", 0.7f, "time" , 0.5f,"easetype" , iTween.EaseType.easeOutBack));
		iTween.ShakeRotation(FeedbackButton.transform.gameObject,iTween.Hash("delay", 0.6f,"amount",new Vector3(0,0,1), "time",2f,  "looptype" , iTween.LoopType.pingPong));
		
		iTween.ScaleTo(MoreButton.transform.gameObject,iTween.Hash("scale",new Vector3(1f,1f,1f), "delay", 0.9f, "time" , 0.5f,"easetype" , iTween.EaseType.easeOutBack));
		iTween.ShakeRotation(MoreButton.transform.gameObject,iTween.Hash("delay", 0.7f,"amount",new Vector3(0,0,1), "time",2f, "looptype" , iTween.LoopType.pingPong));
	}

	/// <summary>
	/// Must stay public and keep this name, because the ScaleTo in Start invokes it through the
	/// "oncomplete" string; it starts an endless ping-pong sway to 10 degrees.
	/// </summary>
	public void f1()
	{
		iTween.RotateTo(PlayButton.transform.gameObject,iTween.Hash("rotation",new Vector3(0,0,10f), "time",2f,"easetype" , iTween.EaseType.easeInOutBounce,"looptype" , iTween.LoopType.pingPong));
	}
	
	private void Play_ButtonClick()
	{
		Play_ButtonClickSound();
		// Loads the scene at build index 1.
		Application.LoadLevel(1);
	}
	
	private void Feedback_ButtonClick()
	{
		Play_ButtonClickSound();
	}
	
	private void More_ButtonClick()
	{
		Play_ButtonClickSound();
	}
	
	private void Store_ButtonClick()
	{
		Play_ButtonClickSound();
		// Loads the scene at build index 3.
		Application.LoadLevel(3);
	}
	
	private void Topapps_ButtonClick()
	{
		Play_ButtonClickSound();
	}
	
	void Update()
	{
		if(Input.GetKeyUp(KeyCode.Escape))
		{
		}
	}

	void OnGUI()
	{
	// While the prompt is shown, the menu GUI is disabled and then re-enabled only for drawing the
	// prompt, so the prompt's own buttons stay clickable.
	if(rateusDialog != null && rateusDialog.isShown)
		{
			GUI.enabled = false;
		}
		
		//rateus dialog
		if(rateusDialog != null && rateusDialog.isShown)
		{
			GUI.enabled = true;
			rateusDialog.OnGUI();
		}
	}

	void Play_ButtonClickSound()
	{
		// Requires an AudioSource on this same GameObject.
		GetComponent<AudioSource>().PlayOneShot(sound_touch);
	}
	
	/// <summary>
	/// Storing -1 marks the prompt as answered; Start shows it only when the value is 2.
	/// </summary>
	void RateUs_Button_Sure_OnClick()
	{
		PlayerPrefs.SetInt("rateus",-1);
		PlayerPrefs.Save();
		rateusDialog.Hide();
		Play_ButtonClickSound();
		disableButtons = false;
	}
	
	/// <summary>
	/// Leaves "rateus" at the 0 that Start wrote, so the prompt can return once the value is raised
	/// to 2 again.
	/// </summary>
	void RateUs_Button_Later_OnClick()
	{
		rateusDialog.Hide();
		Play_ButtonClickSound();
		disableButtons = false;
	}
}
