using UnityEngine;

public class DemoGui : MonoBehaviour
{
//weapon controller script
private WeaponController controller;

//current index of the weapon controller
private int index;

//text displayed on the screen
public GUIText weapon;
public GUIText description;
public GUIText animText;

void Start()
{
	// Integer division steps the scale per full 320 px. At 800 px the scale is 2, so weapon text
	// gets size 16. Below 320 px it is 0.
	int scale = Screen.width / 320;
	//get WeaponController
	controller =
		GameObject.FindGameObjectWithTag("Player")
			.GetComponent<WeaponController>();
	animText.text = Strings.animNote;
	weapon.fontSize = 8 * scale;
	description.fontSize = 5 * scale;
	animText.fontSize = 4 * scale;
}

void Update()
{
	index = controller.GetIndex();

	//update description box
	if (controller)
	{
		weapon.text = controller.weapons[index].name;
		// Strings.weaponDesc is indexed with the weapon index, so its order and length must match
		// controller.weapons.
		description.text = Strings.weaponDesc[index];
	}

	//load main menu
	if (Input.GetKeyUp(KeyCode.Escape))
	{
		Application.LoadLevel("Menu");
	}
}
}
