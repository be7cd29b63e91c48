/*
 * Switches two brake light objects from keyboard input each frame. They are set explicitly in both
 * branches, so their state follows the key with no memory between frames.
 */
using UnityEngine;

public class InputManagerPlayScene1Script : MonoBehaviour {

	public GameObject BrakeLightLeft;
	public GameObject BrakeLightRight;

	void Start () {
	
	}

	void Update()
	{
		// Brake lights are on while Space is held.
		if(Input.GetKey(KeyCode.Space))
		{
	
		BrakeLightLeft.SetActive(true);
		BrakeLightRight.SetActive(true);
		}
		else
		{
			BrakeLightLeft.SetActive(false);
			BrakeLightRight.SetActive(false);
		}

	}
}
