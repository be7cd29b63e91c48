/*
 * Script for Main Menu buttons
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives the main menu scene: it keeps the background image swinging, seeds saved progress and
/// sound settings on first run, routes the Escape key through whatever is open, and turns button
/// presses into scene loads, sharing and quitting.
/// </summary>
public class InputMAnagerScriptMenu : MonoBehaviour {

	public Button Button_Play;
	public Image Image_MenuBG;
    public Image Image_Quit;
    public Toggle toggle_Sound;
    public Button[] MenuButtons;
    /// <summary>
    /// Set only by the Play button; while it is true, Escape reloads the Menu scene instead of
    /// opening the quit prompt.
    /// </summary>
    bool flag;
	/// <summary>
	/// Z angle in degrees that Update eases the menu background toward; the menu buttons overwrite
	/// it to turn the background.
	/// </summary>
	float Target_Angle;

	public AudioSource Sound_Click;
	public AudioSource Sound_Drag;
	public AudioSource Sound_clckwise,Sound_anticlckwise;
	public InputField UserName;
	public Image Image_Logo,Image_Help;
	bool HelpFlag = false;
    /// <summary>
    /// True while the quit prompt is showing, so the next Escape closes the prompt rather than
    /// opening it again.
    /// </summary>
    bool Qflag = false;
    void Awake()
    {
        // Awake runs before Start, so audio is at full volume until Start reads the saved Volume
        // setting.
        AudioListener.volume = 1.0f;
    }
	void Start()
	{
	
		Image_Help.gameObject.SetActive(false);
		Image_Logo.gameObject.SetActive(true);
		Time.timeScale = 1;
		Target_Angle = 180;
		flag = false;
		Button_Play.gameObject.SetActive(true);
		Image_MenuBG.gameObject.SetActive(true);
        
        ECDGlobalVariables.ObjectiveMood = false;
        ECDGlobalVariables.ObjectiveMoodLevel1 = false;
        ECDGlobalVariables.ObjectiveMoodLevel2 = false;
        ECDGlobalVariables.ObjectiveMoodLevel3 = false;
        ECDGlobalVariables.ObjectiveMoodLevel4 = false; 


        ECDGlobalVariables.TimeTrialMood = false;
        ECDGlobalVariables.TimeTrialMoodLevel1 = false;
        ECDGlobalVariables.TimeTrialMoodLevel2 = false;
        ECDGlobalVariables.TimeTrialMoodLevel3 = false;
        ECDGlobalVariables.TimeTrialMoodLevel4 = false;

        ECDGlobalVariables.EndLessMode = false;

		// The name field is switched on here only when no name has been saved;
		// OnInputFieldOkButtonClick stores one.
		if (!PlayerPrefs.HasKey("PlayerName"))
		{
			UserName.gameObject.SetActive (true);
		}
        // Seeds unlock flags once: level 1 of both modes starts at 1 (unlocked) and levels 2 to 4
        // at 0 (locked). Existing values are never overwritten, and the Objective level screen
        // hides a lock only where its flag is 1.
        if (!PlayerPrefs.HasKey("OML1"))
        {
            PlayerPrefs.SetInt("OML1", 1);
        }
        if (!PlayerPrefs.HasKey("OML2"))
        {
            PlayerPrefs.SetInt("OML2", 0);
        }
        if (!PlayerPrefs.HasKey("OML3"))
        {
            PlayerPrefs.SetInt("OML3", 0);
        }
        if (!PlayerPrefs.HasKey("OML4"))
        {
            PlayerPrefs.SetInt("OML4", 0);
        }
        if (!PlayerPrefs.HasKey("TML1"))
        {
            PlayerPrefs.SetInt("TML1", 1);
        }
        if (!PlayerPrefs.HasKey("TML2"))
        {
            PlayerPrefs.SetInt("TML2", 0);
        }
        if (!PlayerPrefs.HasKey("TML3"))
        {
            PlayerPrefs.SetInt("TML3", 0);
        }
        if (!PlayerPrefs.HasKey("TML4"))
        {
            PlayerPrefs.SetInt("TML4", 0);
        }
        // Volume holds 0 or 1; a first run stores 1, while a saved 0 switches the sound toggle
        // off.
        if (!PlayerPrefs.HasKey("Volume"))
        {
            PlayerPrefs.SetInt("Volume",1);
        }
        else
        {
            if(PlayerPrefs.GetInt("Volume") == 0)
            {
                print("GLobal Variable is" + ECDGlobalVariables.Sound + "and Volume now 1");
                AudioListener.volume = 1f;
                toggle_Sound.isOn = false;
            }
            else if (PlayerPrefs.GetInt("Volume") == 1)
            {
                AudioListener.volume = 1f;
                ECDGlobalVariables.Sound = 1;
                PlayerPrefs.SetInt("Volume", ECDGlobalVariables.Sound);
                print("GLobal Variable is" + ECDGlobalVariables.Sound + "and Volume now 1");

            }
        }

       
       
	}

	void Update()
	{
		if (HelpFlag == true)
		{
			if (Input.touchCount>0)
			{
				HelpFlag = false;
				Image_Help.gameObject.SetActive (false);
			}
		}
		// The background swings back and forth. Once it eases to just under 180 degrees, the
		// target becomes 360 (the same as 0). Once it nears 0, the target returns to 180, and each
		// turn plays its own sound. LerpAngle moves a deltaTime share of the remaining
		// shortest-path gap each frame, so the angle closes in on a target without reaching it,
		// which is why the trigger windows sit just inside 180 and 0.
		if (Image_MenuBG.gameObject.GetComponent<RectTransform>().localEulerAngles.z > 179 
			&& Image_MenuBG.gameObject.GetComponent<RectTransform>().localEulerAngles.z < 180)
		{
			Target_Angle = 360;
			Sound_clckwise.Play();
		}
		else if (Image_MenuBG.gameObject.GetComponent<RectTransform>().localEulerAngles.z > 0
			&& Image_MenuBG.gameObject.GetComponent<RectTransform>().localEulerAngles.z < 2)
		{
			Target_Angle = 180;
			Sound_anticlckwise.Play();
		}
		(Image_MenuBG.gameObject.GetComponent<RectTransform>().localEulerAngles) = new Vector3
			((Image_MenuBG.gameObject.GetComponent<RectTransform>().localEulerAngles).x,
			(Image_MenuBG.gameObject.GetComponent<RectTransform>().localEulerAngles).y,
			Mathf.LerpAngle((Image_MenuBG.gameObject.GetComponent<RectTransform>().localEulerAngles).z,
				Target_Angle,
				Time.deltaTime));




	// Escape closes the innermost state first: the quit prompt, then the help image. After Play
	// was pressed, it reloads Menu. With nothing open, it shows the quit prompt, hides the menu
	// and mutes audio.
	if (Input.GetKeyUp (KeyCode.Escape))
		{
            if(Qflag)
            {
                Qflag = false;
                OnQuitNoButtonClick();
            }
            else if (HelpFlag)
            {
                HelpFlag = false;
                Image_Help.gameObject.SetActive(false);
            }
			else if(flag) 
			{
                flag = false;
                Application.LoadLevel ("Menu");
		    }
            else
            {
                Qflag = true;
                UserName.gameObject.SetActive(false);
                Image_Logo.gameObject.SetActive(false);
                // Muted here; OnQuitNoButtonClick restores the level from
                // ECDGlobalVariables.Sound.
                AudioListener.volume = 0;
                Image_Quit.gameObject.SetActive(true);
                Image_MenuBG.gameObject.SetActive(false);
                Button_Play.gameObject.SetActive(false);
            }
		    
		}
	}

	public void OnPlayButtonClick()
	{
		flag = true;
		Sound_clckwise.volume = 0;
		Sound_anticlckwise.volume = 0;
		Sound_Click.Play ();
		// Gravity 10 on the background and on MenuButtons[6] makes both fall, so MenuButtons needs
		// at least seven entries with a Rigidbody2D on the seventh.
		Image_MenuBG.gameObject.GetComponent<Rigidbody2D> ().gravityScale = 10;

        MenuButtons[6].gameObject.GetComponent<Rigidbody2D>().gravityScale = 10;
        UserName.gameObject.SetActive(false);
        // Application.LoadLevel switches scenes after the current frame, so the ad calls below
        // still run.
        Application.LoadLevel("ModeSelection");
        AdsManager.SharedObject().HideAdmobInterstitial();
        AdsManager.SharedObject().HideBanner();
    }

	public void OnShopButtonClick()
	{
		Sound_Click.Play ();
		Target_Angle = 10;
    }

	public void OnAchievmentsButtonClick()
	{
		UserName.gameObject.SetActive (true);
		Sound_Click.Play ();
		Target_Angle = 312;
	}

	public void OnHelpButtonClick()
	{
		Application.LoadLevel ("Help");
		Sound_Click.Play ();
		Target_Angle = 254;
    }

    public void OnShareButtonClick()
    {
        Sound_Click.Play();
        Target_Angle = 190;
        SocialNetworks.ShareURL("Police Shoot Race:", "https://play.google.com/store/apps/details?id=com.example.game");
    }

    public void OnSettingButtonClick()
	{
		Sound_Click.Play ();
		Target_Angle = 132;
	}

	public void OnMoreButtonClick()
	{
		Sound_Click.Play ();
		Target_Angle = 75;

    }

    public void OnPowerButtonClick()
    {
        Application.Quit();

       
    }


    public void OnQuitYesButtonClick()
    {
        Application.Quit();
    }
   
        
    
    public void OnQuitNoButtonClick()
    {
        Qflag = false;
        Image_Logo.gameObject.SetActive(true);
        // Volume comes back from ECDGlobalVariables.Sound, which SoundOn and Start set to 0 or 1.
        AudioListener.volume = ECDGlobalVariables.Sound;
        Image_Quit.gameObject.SetActive(false);
        Image_MenuBG.gameObject.SetActive(true);
        Button_Play.gameObject.SetActive(true);
    }

    public void OnInputFieldOkButtonClick()
    {
        // An empty entry is ignored and the field stays open.
        if(UserName.text != string.Empty)
        {
            PlayerPrefs.SetString("PlayerName", UserName.text);
            UserName.gameObject.SetActive(false);
        }
    }

    public void SoundOn()
	{
		
        // Flips between exactly 1 and 0, storing the choice both in ECDGlobalVariables.Sound for
        // other scenes and under the Volume key; any other listener volume is left unchanged.
        if (AudioListener.volume == 1f)
        {
            AudioListener.volume = 0f;
            ECDGlobalVariables.Sound = 0;
            PlayerPrefs.SetInt("Volume",ECDGlobalVariables.Sound);
        }

        else if (AudioListener.volume == 0f)
        {
            AudioListener.volume = 1.0f;
            ECDGlobalVariables.Sound = 1;
            PlayerPrefs.SetInt("Volume", ECDGlobalVariables.Sound);
        }
    }

	/// <summary>
	/// Closes the help image; Update also closes it on any touch while HelpFlag is set.
	/// </summary>
	public void OnHelpButtonImageClick()
	{
		HelpFlag = false;
		Image_Help.gameObject.SetActive (false);
	}

}
