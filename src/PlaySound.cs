using UnityEngine;

public class PlaySound : MonoBehaviour {


	// Use this for initialization
	void Start () {
		// Plays this object's AudioSource once at start, so an AudioSource component is required.
		audio.Play ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
