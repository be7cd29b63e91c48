using UnityEngine;

/// <summary>
/// Scroll-wheel weapon cycling. It keeps only the selected weapon active and restores the starting
/// field of view on each change.
/// </summary>
public class WeaponController : MonoBehaviour
{
public GameObject[] weapons;

//currently selected weapon index
private int index;

//camera component
private Camera cam;
private float camFOV = 60f;

void Start()
{
	index = 0;
	cam = Camera.main.camera;
	// The starting field of view is saved so any zoom is undone when the weapon changes.
	camFOV = cam.fieldOfView;
}

void Update()
{
	//scroll down weapons
	if (Input.GetAxis("Mouse ScrollWheel") < 0)
	{
		//increment index
		index = (index + 1) % weapons.Length;

		//activation
		activation(index);

		//reset FOV
		cam.fieldOfView = camFOV;
	}

	//scroll up weapons
	if (Input.GetAxis("Mouse ScrollWheel") > 0)
		{
			//decrement index
			if (index != 0)
			{
				// Reached only with index above 0, so the result stays in range. Index 0 wraps to
				// the last weapon instead.
				index = (index - 1) % weapons.Length;
			}
			else
			{
				index = weapons.Length - 1;
			}

			//activation
			activation(index);

			//reset FOV
			cam.fieldOfView = camFOV;
		}
	}

	/// <summary>
	/// Activates weapons[pos] and deactivates every other entry.
	/// </summary>
	void activation(int pos)
	{
		//activate at position
		for (int i = 0; i < weapons.Length; i++)
		{
			//if not position, disable
			if (i != pos)
			{
				weapons[i].SetActive(false);
			}
			else
			{
				weapons[i].SetActive(true);
			}
		}
	}

	//current weapon index
	public int GetIndex()
	{
		return index;
	}
}
