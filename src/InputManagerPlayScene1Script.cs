using UnityEngine;

public class InputManagerPlayScene1Script : MonoBehaviour {

	public GameObject BrakeLightLeft;
	public GameObject BrakeLightRight;

	void Start () {
	
	}

	void Update()
	{
		// Brake lights switch on while Space is held. Nothing here switches them off.
		if(Input.GetKey(KeyCode.Space))
		{
	
		BrakeLightLeft.SetActive(true);
		BrakeLightRight.SetActive(true);
		}
		else
		{
			
		}

	}
}
