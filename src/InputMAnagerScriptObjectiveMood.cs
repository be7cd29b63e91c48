/*
 * Runs the Objective mode level-select screen. Start restores the saved volume, hides the lock
 * over each of levels 2 to 4 whose OML key is 1, and clears every mode and level flag in
 * ECDGlobalVariables. A level button then sets ObjectiveMood plus that one level flag, which
 * SpawnTraffic reads to size its traffic. The same button shows a briefing with the saved player
 * name and hides the back button. The OK button starts loading CCPPlayScene1 in the background,
 * and Update shows its progress while spinning the backdrop.
 */
using UnityEngine;
using UnityEngine.UI;

public class InputMAnagerScriptObjectiveMood : MonoBehaviour {

    public RectTransform Bg;
    public AudioSource ClickSound;
    public Image ImageMsg;
    public Text Objectivemsg;
    public Button Lock2,Lock3,Lock4,back_Button;
    public Text Text_Loading;
    /// <summary>
    /// Pending scene load; null until OnOkButtonClick, and null again once the load finishes.
    /// </summary>
    private AsyncOperation OP = null;
    void Start()
    {
        AudioListener.volume = ECDGlobalVariables.Sound;
        // A missing key reads as 0, so a level counts as locked until 1 is stored under its key.
        if (PlayerPrefs.GetInt("OML2", 0) == 1)
        {
            Lock2.gameObject.SetActive(false);
        }
        else
        {
            Lock2.gameObject.SetActive(true);
        }
        if (PlayerPrefs.GetInt("OML3", 0) == 1)
        {
            Lock3.gameObject.SetActive(false);
        }
        else
        {
            Lock3.gameObject.SetActive(true);
        }
        if (PlayerPrefs.GetInt("OML4", 0) == 1)
        {
            Lock4.gameObject.SetActive(false);
        }
        else
        {
            Lock4.gameObject.SetActive(true);
        }
        ImageMsg.gameObject.SetActive(false);
        // Clearing every flag first leaves exactly one mode and one level set once a level button
        // runs.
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

        back_Button.gameObject.SetActive(true);
    }

    void Update()
    {
        // Turns 0.3 degrees per frame, so the spin speed follows the frame rate.
        Bg.Rotate(0f, 0f, .3f);
        if (OP != null)
        {
            if (OP.isDone)
            {
                OP = null;
            }
            else
            {
                // Progress runs from 0 to 1 and is floored, so 0.456 shows as "45 %".
                Text_Loading.text = Mathf.FloorToInt(OP.progress * 100) + " %";
            }
        }
    }

    public void OnLevel1ButtonClick()
    {
        ClickSound.Play();
        ECDGlobalVariables.ObjectiveMood = true;
        ECDGlobalVariables.ObjectiveMoodLevel1 = true;
        ECDGlobalVariables.ObjectiveMoodLevel2 = false;
        ECDGlobalVariables.ObjectiveMoodLevel3 = false;
        ECDGlobalVariables.ObjectiveMoodLevel4 = false;
        ImageMsg.gameObject.SetActive(true);
        // The bullet count in the briefing rises by level: 3, 5, 8 and 10 for levels 1 to 4.
        Objectivemsg.text = "Hi! " + PlayerPrefs.GetString("PlayerName") + ", You have to Destroy enemy. Vehicle is not Strong enough, You just have to hit it with 3 bullets" ;
        // Hidden while the briefing is shown, leaving OK as the way on; the flags stay set until
        // another level button or the next Start changes them.
        back_Button.gameObject.SetActive(false);

    }
    public void OnLevel2ButtonClick()
    {
        ClickSound.Play();
        ECDGlobalVariables.ObjectiveMood = true;
        ECDGlobalVariables.ObjectiveMoodLevel1 = false;
        ECDGlobalVariables.ObjectiveMoodLevel2 = true;
        ECDGlobalVariables.ObjectiveMoodLevel3 = false;
        ECDGlobalVariables.ObjectiveMoodLevel4 = false;
        ImageMsg.gameObject.SetActive(true); Objectivemsg.text = "Hi! " + PlayerPrefs.GetString("PlayerName") + ", You have to Destroy enemy. Vehicle is not Strong enough, You just have to hit it with 5 bullets";
        back_Button.gameObject.SetActive(false);
    }
    public void OnLevel3ButtonClick()
    {
        ClickSound.Play();
        ECDGlobalVariables.ObjectiveMood = true;
        ECDGlobalVariables.ObjectiveMoodLevel1 = false;
        ECDGlobalVariables.ObjectiveMoodLevel2 = false;
        ECDGlobalVariables.ObjectiveMoodLevel3 = true;
        ECDGlobalVariables.ObjectiveMoodLevel4 = false;
        ImageMsg.gameObject.SetActive(true); Objectivemsg.text = "Hi! " + PlayerPrefs.GetString("PlayerName") + ", You have to Destroy enemy. Vehicle is not Strong enough, You just have to hit it with 8 bullets";
        back_Button.gameObject.SetActive(false);
    }

    public void OnLevel4ButtonClick()
    {
        ClickSound.Play();
        ECDGlobalVariables.ObjectiveMood = true;
        ECDGlobalVariables.ObjectiveMoodLevel1 = false;
        ECDGlobalVariables.ObjectiveMoodLevel2 = false;
        ECDGlobalVariables.ObjectiveMoodLevel3 = false;
        ECDGlobalVariables.ObjectiveMoodLevel4 = true;
        ImageMsg.gameObject.SetActive(true); Objectivemsg.text = "Hi! " + PlayerPrefs.GetString("PlayerName") + ", You have to Destroy enemy. Vehicle is not Strong enough, You just have to hit it with 10 bullets";
        back_Button.gameObject.SetActive(false);
    }

    public void OnBackButtonClick()
    {
         ImageMsg.gameObject.SetActive(false);

        ClickSound.Play();
        Application.LoadLevel("ModeSelection");
    }
    public void OnOkButtonClick()
    {
        ClickSound.Play();
        // Loads asynchronously so Update can report progress; the level flags set earlier carry
        // into the loaded scene through ECDGlobalVariables.
        OP = Application.LoadLevelAsync("CCPPlayScene1");
    }
    
}
