using UnityEngine;

public class MyCameraFollow : MonoBehaviour {
	public GameObject target;

		public float dis;

	// Use this for initialization
	void Start () {

				dis = 11.0f;	
	}

		void FindTarget ()
		{
				target = GameObject.Find ("PoliceCar");

		}
	
	// Update is called once per frame
	void Update () {

	// Only z follows the car, held dis (11) units behind it. Until a "PoliceCar" exists, the
	// search repeats every frame.
	if(target!=null)
		transform.position=new Vector3(transform.position.x,transform.position.y,target.transform.position.z-dis);
		else
			target = GameObject.Find ("PoliceCar");
	}
}
