/*
 * Tracks the player's hit points and a fill bar, lowering both on each hit. The dead flag means
 * that only the first drop to zero or below spawns the effect; 1.5 s later the game-over flag is
 * set and the player is destroyed.
 */
using UnityEngine;
using UnityEngine.UI;
public class PlayerHealth : MonoBehaviour
{
	public Text Text_Msg;
		public int HP = 200;
		public GameObject destroyEffect;
		private bool dead;
		public Image HealthBar;

		void Start()
		{
				HealthBar.fillAmount=1.0f;
		}

		public void ReduceHealth (int damage)
		{
	
				HP = HP - damage;
				if (damage == 20)
				{
						HealthBar.fillAmount=HealthBar.fillAmount-0.05f;
				}
				else
				{
						HealthBar.fillAmount=HealthBar.fillAmount-0.5f;
				}
	
				if (HP <= 0 && !dead)
				{
						Die ();
				}
		}
	
		void Die()
		{
				dead = true;
		
		
				if (destroyEffect)
				{
						Instantiate (destroyEffect, transform.position, transform.rotation);
				}
				Invoke ("GameOver", 1.5f);
		}
		
		void GameOver()
		{
			
		
				ECDGlobalVariables.isGameover = true;
				Text_Msg.text = "Try Again!";

				Destroy(gameObject);
		}
}
