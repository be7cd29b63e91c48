/*
 * Ends a time-trial run once the time since level load reaches the limit stored by
 * PlaySceneManagerScript. It does this by setting the game-over flag and showing a failure
 * message, which it repeats every frame after that.
 */
using UnityEngine;
using UnityEngine.UI;

public class ObjectiveMoodeLevelEnderScript : MonoBehaviour {
		public Text	Text_Msg;

		void Update()
		{
				if(ECDGlobalVariables.TimeTrialMood && Time.timeSinceLevelLoad >= ECDGlobalVariables.TimeTrialMood_Time)
				{
						ECDGlobalVariables.isGameover = true;
						Text_Msg.text = "You Failed to Meet the Time!... Try Again";
				}
		}

		private void OnTriggerEnter(Collider other)
		{

		}

}
