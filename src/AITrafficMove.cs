using UnityEngine;

/// <summary>
/// Traffic car: drives ahead slower than the player's top speed, awards its points for one close
/// pass, gives way to the siren, flags a crash with the player car and leaves the road and the
/// traffic count once the player car has left it far behind.
/// </summary>
public class AITrafficMove : MonoBehaviour {

	public int points;
	// Scaled by 20 per second as SpawnTraffic scales the player car's speed, whose top is 3.
	public float speed = 1.5f;
	GameObject PlayerCar;

	void Start () {
		PlayerCar = GameObject.FindGameObjectWithTag("PlayerCar");
	}

	void Update () {
		transform.Translate(0, 0, speed * Time.deltaTime * 20);
		// SpawnTraffic checks the count before each spawn and nothing else lowers it.
		if (PlayerCar != null && transform.position.z < PlayerCar.transform.position.z - 50)
		{
			SpawnTraffic.NoOfVehiclesOnRoad--;
			Destroy(gameObject);
		}
	}

	/// <summary>
	/// Called by the side rays once the car is counted, so it awards nothing again.
	/// </summary>
	public void Disable_Me () {
		points = 0;
	}

	/// <summary>
	/// Called while the siren ray hits the car: it moves to the far side of the spawn band, out of
	/// the player car's lane.
	/// </summary>
	public void Horn_Listner () {
		float x = PlayerCar.transform.position.x < 62.5f ? 70f : 55f;
		transform.position = new Vector3(x, transform.position.y, transform.position.z);
	}

	void OnTriggerEnter (Collider other) {
		if (other.tag == "PlayerCar")
		{
			ECDGlobalVariables.CarCollided = true;
		}
	}
}
