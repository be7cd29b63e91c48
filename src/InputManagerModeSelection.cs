/*
 * Runs the mode selection screen. Start restores the volume, sets time back to normal speed,
 * clears every mode and level flag, and hides the banner ad. Each mode button starts an
 * asynchronous scene load kept in op, which Update reports as a percentage. Update also makes the
 * three menu buttons' 2D bodies kinematic once the first one falls to y = -310.
 */
using UnityEngine;
using UnityEngine.UI;

public class InputManagerModeSelection : MonoBehaviour {
	public 	Button[] 		MenuButtons;
	public 	Text			Text_Progress;
	public  AudioSource		Sound_Click;
	public  AudioSource		Sound_Drag;

	private AsyncOperation op;

	void Start () {
		// GetInt gives a whole number, so the volume is 0 or a whole multiple; with nothing saved
		// it is 0, which mutes all audio.
		AudioListener.volume=PlayerPrefs.GetInt("Volume",0);
		op = null;
		Time.timeScale = 1;
		
		ECDGlobalVariables.EndLessMode = false;
		
		
		
		ECDGlobalVariables.ObjectiveMood=false;
		ECDGlobalVariables.ObjectiveMoodLevel1=false;
		ECDGlobalVariables.ObjectiveMoodLevel2=false;
		ECDGlobalVariables.ObjectiveMoodLevel3=false;
		ECDGlobalVariables.ObjectiveMoodLevel4=false;
		
		
		ECDGlobalVariables.TimeTrialMood=false;
		ECDGlobalVariables.TimeTrialMoodLevel1=false;
		ECDGlobalVariables.TimeTrialMoodLevel2=false;
		ECDGlobalVariables.TimeTrialMoodLevel3=false;
		ECDGlobalVariables.TimeTrialMoodLevel4=false;
		ECDGlobalVariables.EndLessMode = false;
		AdsManager.SharedObject().HideBanner();
	}
	
	void Update()
	{
		if(op != null)
		{
			if(true != op.isDone)
			{
				Text_Progress.text = Mathf.FloorToInt(op.progress * 100F) + " %";
			} else {
				op = null;
			}
		}	
		// Only the first button's position is checked, but all three are made kinematic together,
		// so they stop moving under physics at the same moment.
		if(MenuButtons[0].gameObject.GetComponent<RectTransform>().localPosition.y <= -310)
		{
			MenuButtons[0].gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
			MenuButtons[1].gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
			MenuButtons[2].gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
		}
		
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			Application.LoadLevel("Menu");
		}
	}


	public void OnObjectiveButtonClick()
	{
		Sound_Click.Play();
		print("ELClick");
		
		op = Application.LoadLevelAsync("ObjectiveMode");
		AdsManager.SharedObject().HideAdmobInterstitial();
		AdsManager.SharedObject().HideBanner();
	}
	
	public void OnEndlessButtonClick()
	{
		Sound_Click.Play();
		
		// Start cleared EndLessMode, so it is the only mode flag set when the scene loads.
		ECDGlobalVariables.EndLessMode=true;
		op = Application.LoadLevelAsync("CCPPLayScene1");
		AdsManager.SharedObject().HideAdmobInterstitial();
		AdsManager.SharedObject().HideBanner();
	}
	
	public void OnTimeTrialButtonClick()
	{
		Sound_Click.Play();
		print("ELClick");
		
		op = Application.LoadLevelAsync("TimeTrial");
		AdsManager.SharedObject().HideAdmobInterstitial();
		AdsManager.SharedObject().HideBanner();
	}
	

	public void OnBackButtonClick()
	{
		op = Application.LoadLevelAsync("Menu");
	}

}
