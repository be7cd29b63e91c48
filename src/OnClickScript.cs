/*
 * Prints its name field to the console when the object's collider is clicked.
 */
using UnityEngine;

public class OnClickScript : MonoBehaviour {

		public string name;

		void Start () {
	
		}

		void Update () {
	
		}

		void OnMouseDown()
		{
		print(name);	
		}
}
