/*
 * Returns to the Menu scene either when Escape is released or when its button is clicked.
 */
using UnityEngine;

public class InputManagerHelpMenu : MonoBehaviour {
	
	void Start () {

	}

	void Update()
	{
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			Application.LoadLevel("Menu");
		}
		
	}

	public void OnClickButton()
	{
		Application.LoadLevel("Menu");
	}
}
