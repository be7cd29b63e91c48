/*
 * When the player car enters the trigger, Track8 is moved 1000 units past Track7 along z, so the
 * two pieces leapfrog.
 */
using UnityEngine;

public class trackenddetect2 : MonoBehaviour {
	
	public trackenddetect2 ()
	{
		
	}
	private void OnTriggerEnter (Collider other)
	{
		if(other.gameObject.tag=="PlayerCar")
		{
			Vector3 pos = GameObject.Find ("Track7").transform.position;
			
			pos+=new Vector3(0,0,1000.0f);
			
			GameObject.Find ("Track8").transform.position=pos;
		}
	}
}
