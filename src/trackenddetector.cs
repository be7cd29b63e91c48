/*
 * This is the mirror of trackenddetect2: the player car entering this trigger places Track7 1000
 * units past Track8 along z.
 */
using UnityEngine;

public class trackenddetector : MonoBehaviour {

		public trackenddetector ()
		{

				}
	private void OnTriggerEnter (Collider other)
		{
				if(other.gameObject.tag=="PlayerCar")
				{
						Vector3 pos = GameObject.Find ("Track8").transform.position;

						pos+=new Vector3(0,0,1000.0f);

						GameObject.Find ("Track7").transform.position=pos;
				}
		}
}
