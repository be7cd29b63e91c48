/*
 * Runs the time-trial level select screen. Start hides the lock button of each saved unlocked
 * level, clears every objective and time-trial flag in ECDGlobalVariables, and hides the message
 * panel. A level button sets the time-trial flag plus one level flag, then shows the objective
 * message and hides the back button. The OK button starts loading the play scene asynchronously,
 * and Update shows its progress as a percentage until it is done. PlaySceneManagerScript reads
 * these flags to pick the enemy and the time limit.
 */
using UnityEngine;
using UnityEngine.UI;

public class InputMAnagerScriptTimeTrialMood : MonoBehaviour {
	public RectTransform	Bg;
	public AudioSource 		ClickSound;
	public Image 			ImageMsg;
	public Text				Objectivemsg;
	public Button			Lock2;
	public Button			Lock3;
	public Button 			Lock4;
	public Button			back_Button;
	public Text				Text_Loading;
	private AsyncOperation OP;
	void Start () {
		AudioListener.volume=ECDGlobalVariables.Sound;
		back_Button.gameObject.SetActive(true);
		// A stored 1 under TML2 marks level 2 as unlocked, so its lock button is hidden; a missing
		// key falls back to 0 and keeps the lock shown.
		if(PlayerPrefs.GetInt("TML2",0)==1)
		{
			Lock2.gameObject.SetActive(false);				  
		} 
		else
		{
			Lock2.gameObject.SetActive(true);					 		  
		}

		if(PlayerPrefs.GetInt("TML3",0)==1)
		{
			Lock3.gameObject.SetActive(false);					 		  
		}
		else
		{
			Lock3.gameObject.SetActive(true);

		}
		if(PlayerPrefs.GetInt("TML4",0)==1)
		{
			Lock4.gameObject.SetActive(false);					 		  
		}
		else
		{
			
			Lock4.gameObject.SetActive(true);					 		  
		}
		
		ImageMsg.gameObject.SetActive(false);
		
		
		// Clearing every mode flag stops a flag left over from an earlier visit from combining
		// with the level picked on this screen.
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
		
	}

	void Update()
	{
		// Spins the background 0.3 degrees each frame, so its speed follows the frame rate.
		Bg.Rotate(0,0,0.3f);
		
		// OP is only set by OnOkButtonClick, so nothing is shown before that; for example, a
		// progress of 0.456 is displayed as "45 %".
		if(OP != null)
		{
			if(OP.isDone)
			{
				OP = null;
			} else {
				Text_Loading.text = Mathf.FloorToInt(OP.progress * 100F) + " %";
			}
		}	
	}
	
	/// <summary>
	/// Each level handler sets exactly one level flag, so the if/else chain in
	/// PlaySceneManagerScript picks a single time limit. The four handlers differ only in that flag
	/// and in the bullet count in the message.
	/// </summary>
	public void OnLevel1ButtonClick () {

		ClickSound.Play();
		ECDGlobalVariables.TimeTrialMood=true;
		ECDGlobalVariables.TimeTrialMoodLevel1=true;
		ECDGlobalVariables.TimeTrialMoodLevel2=false;
		ECDGlobalVariables.TimeTrialMoodLevel3=false;
		ECDGlobalVariables.TimeTrialMoodLevel4=false;

		ImageMsg.gameObject.SetActive(true);
		Objectivemsg.text ="Hi! "+PlayerPrefs.GetString("PlayerName")+", You have to Destroy enemy. Vehicle is not Strong enough, You just have to hit it with 3 bullets";
		back_Button.gameObject.SetActive(false);

				}
	
	public void OnLevel2ButtonClick () {

		ClickSound.Play();
		ECDGlobalVariables.TimeTrialMood=true;
		ECDGlobalVariables.TimeTrialMoodLevel1=false;
		ECDGlobalVariables.TimeTrialMoodLevel2=true;
		ECDGlobalVariables.TimeTrialMoodLevel3=false;
		ECDGlobalVariables.TimeTrialMoodLevel4=false;
		ImageMsg.gameObject.SetActive(true);
		Objectivemsg.text ="Hi! "+PlayerPrefs.GetString("PlayerName")+", You have to Destroy enemy. Vehicle is not Strong enough, You just have to hit it with 5 bullets";
		back_Button.gameObject.SetActive(false);

			}
	public void OnLevel3ButtonClick () {
		ClickSound.Play();
		ECDGlobalVariables.TimeTrialMood=true;
		ECDGlobalVariables.TimeTrialMoodLevel1=false;
		ECDGlobalVariables.TimeTrialMoodLevel2=false;
		ECDGlobalVariables.TimeTrialMoodLevel3=true;
		ECDGlobalVariables.TimeTrialMoodLevel4=false;
		ImageMsg.gameObject.SetActive(true);
		Objectivemsg.text ="Hi! "+PlayerPrefs.GetString("PlayerName")+", You have to Destroy enemy. Vehicle is not Strong enough, You just have to hit it with 8 bullets";
		back_Button.gameObject.SetActive(false);

			}

	public void OnLevel4ButtonClick () {
		ClickSound.Play();
		ECDGlobalVariables.TimeTrialMood=true;
		ECDGlobalVariables.TimeTrialMoodLevel1=false;
		ECDGlobalVariables.TimeTrialMoodLevel2=false;
		ECDGlobalVariables.TimeTrialMoodLevel3=false;
		ECDGlobalVariables.TimeTrialMoodLevel4=true;
		ImageMsg.gameObject.SetActive(true);
		Objectivemsg.text ="Hi! "+PlayerPrefs.GetString("PlayerName")+", You have to Destroy enemy. Vehicle is not Strong enough, You just have to hit it with 10 bullets";
		back_Button.gameObject.SetActive(false);

			}
		
	/// <summary>
	/// Hides the message panel and returns to mode selection with a blocking scene load.
	/// </summary>
	public void OnBackButtonClick()
	{
		ImageMsg.gameObject.SetActive(false);
		ClickSound.Play();
		Application.LoadLevel("ModeSelection");
	}
	public void OnOkButtonClick()
	{
		
		ClickSound.Play();
		// Loads without blocking and keeps the operation so that Update can report its progress.
		// The level flags set earlier stay in place for the loaded scene.
		OP = Application.LoadLevelAsync("CCPPlayScene1");
	}
}
