/*
 * Sets up the play scene from the mode flags left by the menu screens. Start resets the bullet
 * count and game-state flags, then activates either the plain enemy or the armed one, and in time
 * trial also stores a time limit. Update shows the count of destroyed enemies and the whole
 * seconds left.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlaySceneManagerScript : MonoBehaviour {
	
	public GameObject	EnemyCar;
	public GameObject	EnemyCarWithGun;
	public Text			TimeRemaining;
	public GameObject	PlayerCar11;
	
	public Image		Image_DestroydEnemy;
	public Text			EnemyDestroyed;
	void Start () {
		Image_DestroydEnemy.gameObject.SetActive(false);
		Invoke("abc",2.0f);
		ECDGlobalVariables.User_Bullets=0;
		
		
		ECDGlobalVariables.isEnemyDead=false;
		ECDGlobalVariables.isGameover=false;
		ECDGlobalVariables.isLevelComplate=false;
		ECDGlobalVariables.isPause=false;
		
		
		
		// Objective mode is tested first, so it wins if both modes are flagged. With neither flag
		// set, no enemy is activated here and only the destroyed-enemy image is shown.
		if(ECDGlobalVariables.ObjectiveMood==true)
		{
			TimeRemaining.gameObject.SetActive(false);
			if(ECDGlobalVariables.ObjectiveMoodLevel1==true)
			{
				
				EnemyCar.SetActive(true);
			}
			else if(ECDGlobalVariables.ObjectiveMoodLevel2==true)
			{
				
				EnemyCar.SetActive(true);
				
			}
			
			else if(ECDGlobalVariables.ObjectiveMoodLevel3==true)
			{
				
				EnemyCar.SetActive(true);
				
			}
			
			else if(ECDGlobalVariables.ObjectiveMoodLevel4==true)
			{
				
				EnemyCarWithGun.SetActive(true);
				
			}
		}
		
		else if(ECDGlobalVariables.TimeTrialMood==true)
		{
			TimeRemaining.gameObject.SetActive(true);
			if(ECDGlobalVariables.TimeTrialMoodLevel1==true)
			{
				// The limits run 100, 90, 80 and 70 seconds, and only level 4 uses the enemy with
				// a gun.
				ECDGlobalVariables.TimeTrialMood_Time=100;
				EnemyCar.SetActive(true);
			}
			else if(ECDGlobalVariables.TimeTrialMoodLevel2==true)
			{
				ECDGlobalVariables.TimeTrialMood_Time=90;
				EnemyCar.SetActive(true);
				
			}
			
			else if(ECDGlobalVariables.TimeTrialMoodLevel3==true)
			{
				ECDGlobalVariables.TimeTrialMood_Time=80;
				EnemyCar.SetActive(true);
				
			}
			
			else if(ECDGlobalVariables.TimeTrialMoodLevel4==true)
			{
				ECDGlobalVariables.TimeTrialMood_Time=70;
				EnemyCarWithGun.SetActive(true);
				
			}
		}
		else
		{

			Image_DestroydEnemy.gameObject.SetActive(true);
			TimeRemaining.gameObject.SetActive(false);

		}
	}
	
	void abc()
	{

	}
	void Update()
	{
		EnemyDestroyed.text=ECDGlobalVariables.TotalEnemyDestroyed.ToString();
		// Example: with a 90 s limit and 12.3 s since load, 77.7 floors to 77. After the limit the
		// value goes negative.
		TimeRemaining.text=Mathf.FloorToInt(ECDGlobalVariables.TimeTrialMood_Time-Time.timeSinceLevelLoad).ToString("00");
	}
}
