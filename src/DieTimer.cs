/*
 * Destroys its game object dieTime seconds after Start, through a delayed Invoke.
 */
using UnityEngine;

public class DieTimer : MonoBehaviour
{
public float dieTime = 10;
private float t;

void Start()
{
	Invoke("Kill", dieTime);
}

void Kill()
{
	//destroy object
	Destroy(gameObject);
}
}
