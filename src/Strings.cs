/*
 * Holds static text for the weapon demo: a title, one description per weapon slot, and two
 * on-screen notes.
 */
using UnityEngine;

public static class Strings
{
//store weapon descriptions here
public static string name = "ProWeapons Kit : FPS";
/// <summary>
/// DemoGui looks these up by the index from WeaponController, so their order must match its weapons
/// array. The seventh entry is empty, so that slot shows no description, and an index past the
/// eight entries throws.
/// </summary>
public static string[] weaponDesc =
	{
		"-Rapid-fire multi-barrel machine gun\n" +
		"-Very accurate on short bursts\n" +
		"-Inaccuracy increases on spray",

		"-Missile Launcher locks targets\n" +
		"-Missile automatically finds a target if not locked\n" +
		"-Right-Click to De-Lock the curent target",

		"-Automatic weapon\n" +
		"-Very accurate on short bursts\n" +
		"-Inaccuracy increases on spray\n" +
		"-Right-Click to zoom in",

		"-Launches grenades which detonate upon collision\n" +
		"-If no collision untill a set time, it will detonate\n" +
		"-Right-Click to zoom in",

		"-Launches grenades which detonate after a set time\n" +
		"-Right-Click to zoom in",

		"-Fires 10 bullets per shot\n" +
		"-Bullets are scattered randomly\n" +
		"-Very effective short range weapon",

		"",

		"-A simple rocket launcher\n" +
		"-No target locking\n" +
		"-Missile moves along the launch direction"
	};
/// <summary>
/// Declares two fields in one statement: animNote spans two lines through \n, and scrollNote
/// follows the comma.
/// </summary>
public static string animNote = "'Weapon-Animations' NOT Needed\n" +
	"Script-Generated Weapon Effects",
	scrollNote = "Scroll Middle-Mouse Button to Change Weapons";
}
