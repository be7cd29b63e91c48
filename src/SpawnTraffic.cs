/*
 * Drives the player's car along the road and feeds it traffic. Start resets score counters and
 * bullets, picks a traffic cap and spawn interval from the mode and level flags, and schedules
 * VehivleInstantiate, which reschedules itself every interval. Update moves the car forward and
 * awards bullets for cars passed close alongside. It also handles a crash flagged through
 * ECDGlobalVariables.CarCollided, reads left-half touches as braking and tilt as steering, keeps
 * the car inside the road, and signals traffic ahead while the siren is on. The static counters
 * are shared by every instance and reset in Start.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class SpawnTraffic : MonoBehaviour
{
    /// <summary>
    /// Forward speed, from 0 to about 3; Update multiplies it by 20, so full speed moves the car
    /// roughly 60 units per second along z.
    /// </summary>
    public float speed;
    public GameObject[] trafficprefabs;
    public GameObject BulletEarnedImage;
	 Vector3 ForwardRayCast;
	 Vector3 LeftRay;
	 Vector3 RightRay;
	public int TotalTraffic;
	public int VehiclesIn;
	/// <summary>
	/// Count of spawned traffic, compared against TotalTraffic before each batch.
	/// </summary>
	public static  int NoOfVehiclesOnRoad;
	public static  int NoOfVehiclesOnRoadenemy;
    public GameObject CarBody;
    public GameObject BrakeLights;
    public GameObject EnemyCar;
    public GameObject[] Bushes_Trees;
    public AudioSource Collision_Sound;
    /// <summary>
    /// Seconds between spawn passes, set per level in Start.
    /// </summary>
    private int Spawningtime;
    void Start()
    {
        ECDGlobalVariables.TotalEnemyDestroyed = 0;
        ECDGlobalVariables.TotalInnocentDestroyed = 0;
        BulletEarnedImage.gameObject.SetActive(false);
        ECDGlobalVariables.User_Bullets = 5;
        // Objective and Time Trial share one table: level 1 allows 10 cars every 12 s, level 2 15
        // every 8 s, level 3 30 every 12 s, and level 4 30 every 10 s. Endless allows 30 every 8
        // s, and anything else 25 every 8 s. Level flags are tested before EndLessMode.
        if (ECDGlobalVariables.ObjectiveMoodLevel1 || ECDGlobalVariables.TimeTrialMoodLevel1)
        {
            TotalTraffic = 10;
            Spawningtime = 12;
        }
        else if (ECDGlobalVariables.ObjectiveMoodLevel2 || ECDGlobalVariables.TimeTrialMoodLevel2)
        {
            TotalTraffic = 15;
            Spawningtime = 8;
        }
        else if (ECDGlobalVariables.ObjectiveMoodLevel3 || ECDGlobalVariables.TimeTrialMoodLevel3)
        {
            TotalTraffic = 30;
            Spawningtime = 12;
        }
        else if (ECDGlobalVariables.ObjectiveMoodLevel4 || ECDGlobalVariables.TimeTrialMoodLevel4)
        {
            TotalTraffic = 30;
            Spawningtime = 10;
        }
        else if (ECDGlobalVariables.EndLessMode)
        {
            TotalTraffic = 30;
            Spawningtime = 8;
        }
        else
        {
            TotalTraffic = 25;
            Spawningtime = 8;
        }

        NoOfVehiclesOnRoadenemy = 0;
        NoOfVehiclesOnRoad = 0;
        speed = 0;
        // Stops the screen from dimming, since steering by tilt produces no touches.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Invoke("VehivleInstantiate", Spawningtime);
    }
    void FixedUpdate()
    {
        
    }
    void Update()
    {
        transform.Translate(0, 0, speed * Time.deltaTime * 20);
		
        RaycastHit hit;
        // Short side rays cast from half a unit above the car (3.5 units left, 3.8 right) catch
        // traffic being passed. Each hit adds that car's points to the bullet count and, when
        // points is non-zero and play is still running, shows the earned-bullets image for 2 s. It
        // then calls Disable_Me on the car.
        if (Physics.Raycast(new Vector3(transform.position.x,transform.position.y+0.5f,transform.position.z), Vector3.left,out hit,3.5f))
        {
            
            if (hit.collider.tag == "Traffic")
            {
               int points= hit.collider.gameObject.GetComponent<AITrafficMove>().points;
                ECDGlobalVariables.User_Bullets += points;
                if (points != 0)
                {
                    if (!ECDGlobalVariables.isGameover && !ECDGlobalVariables.isLevelComplate)
                    {
                        BulletEarnedImage.gameObject.SetActive(true);
                        Invoke("HideMe", 2.0f);
                    }
                }
                hit.collider.gameObject.GetComponent<AITrafficMove>().Disable_Me();
            }
        }
        if (Physics.Raycast(new Vector3(transform.position.x,transform.position.y+0.5f,transform.position.z), Vector3.right, out hit,3.8f))
        {
            if (hit.collider.tag == "Traffic")
            {
                int points = hit.collider.gameObject.GetComponent<AITrafficMove>().points;
                ECDGlobalVariables.User_Bullets += points;
                if (points != 0)
                {
                    if (!ECDGlobalVariables.isGameover && !ECDGlobalVariables.isLevelComplate)
                    {
                        BulletEarnedImage.gameObject.SetActive(true);
                        Invoke("HideMe", 2.0f);
                    }
                }
                hit.collider.gameObject.GetComponent<AITrafficMove>().Disable_Me();
            }

        }
      
		// Copies the static count into an instance field, which the Inspector can show.
		VehiclesIn = NoOfVehiclesOnRoad;

        // The flag is cleared inside collisionenterwithtraffic, so each raised flag is handled
        // once.
        if (ECDGlobalVariables.CarCollided )
        {
            collisionenterwithtraffic();
        }

        int i = Input.touchCount;
        // Touch handling starts only when the first touch is on the left half. Each left-half
        // touch, when the game is not paused or over, brakes by 0.1 per frame down to 0, and each
        // other touch adds 0.01 up to 3. Without a left first touch the car accelerates on its
        // own, e.g. from 0 to 3 in about 300 frames.
        if (i > 0 && Input.GetTouch(0).position.x < Screen.width / 2)
        {
            for (int j = 0; j < i; j++)
            {
                if (Input.GetTouch(j).position.x < Screen.width / 2 && !ECDGlobalVariables.isPause && !ECDGlobalVariables.isGameover)
                {
                    if (speed > 0)
                    {
                        speed -= 0.1f;
                    }
                    if (speed < 0)
                    {
                        speed = 0;
                    }
                    BrakeLights.SetActive(true);

                }
                else
                {
                    if (speed < 3)
                    {
                        speed += 0.01f;
                    }
                    BrakeLights.SetActive(false);
                }
            }
        }
        else
        {
            if (speed < 3)
            {
                speed += 0.01f;
            }
            BrakeLights.SetActive(false);
        }

        // Speed 2 or above turns on the shared NitroMood flag.
        if (speed >= 2)
        {
            ECDGlobalVariables.NitroMood = true;
        }
        else
        {
            ECDGlobalVariables.NitroMood = false;
        }

        // Tilt steers only while x is strictly between 52 and 73, scaled by speed, so a stopped
        // car cannot steer.
        if (transform.position.x > 52)
        {
            if (transform.position.x < 73)
            {
                transform.Translate(Input.acceleration.x * (speed * Time.deltaTime * 10) , 0,0);
            }
        }
        // A car that rises above 0.7 or drops below -0.2 is put back upright at x 60, y 0.1 and at
        // rest, keeping its z.
        if (gameObject.transform.position.y > 0.7f || gameObject.transform.position.y < -0.2f)
        {
            speed = 0;
            gameObject.transform.position = new Vector3(60, 0.1f, gameObject.transform.position.z);
            gameObject.transform.eulerAngles = new Vector3(0, 0, 0);
        }
        // Holds x within 52 to 73 and levels the rotation whenever the car reaches an edge.
        if (transform.position.x < 52)
        {
            transform.position = new Vector3(52, transform.position.y, transform.position.z); 
            transform.eulerAngles = new Vector3(0, 0, 0);
        }
        else if (transform.position.x > 73)
        {
            transform.position = new Vector3(73, transform.position.y, transform.position.z); 
            transform.eulerAngles = new Vector3(0, 0, 0);
        }

        // With the siren on, a 50-unit ray is cast forward from 0.8 up and 3 ahead, and the first
        // traffic car it hits gets Horn_Listner. The two angled rays are only drawn for debugging,
        // never cast.
        if (ECDGlobalVariables.Siren)
        {
            Vector3 pos = new Vector3(transform.position.x, transform.position.y + 0.8f, transform.position.z + 3);
            ForwardRayCast = transform.TransformDirection(Vector3.forward);

            var LeftRotation = Quaternion.AngleAxis(-2, new Vector3(0, 1, 0));
            LeftRay = LeftRotation * ForwardRayCast;

            var RightRotation = Quaternion.AngleAxis(2, new Vector3(0, 1, 0));
            RightRay = RightRotation * ForwardRayCast;
            Debug.DrawRay(pos, ForwardRayCast * 15, Color.yellow);
            Debug.DrawRay(pos, LeftRay * 15, Color.yellow);
            Debug.DrawRay(pos, RightRay * 15, Color.yellow);

            RaycastHit hitCar;
            if (Physics.Raycast(pos, ForwardRayCast, out hitCar, 50))
            {
                Debug.DrawRay(pos, ForwardRayCast * 11, Color.red);
                Debug.DrawRay(pos, LeftRay * 15, Color.red);
                Debug.DrawRay(pos, RightRay * 15, Color.red);
                if (hitCar.collider.gameObject.tag == "Traffic")
                {
                    hitCar.collider.gameObject.GetComponent<AITrafficMove>().Horn_Listner();
                }
            }
        }
    }
    void VehivleInstantiate()
    {
		// Spawns nothing while speed is 1 or below, but the pass is still rescheduled at the end.
		if(speed > 1 ){
        // Four cars with random prefabs and lanes (x 55 to 70) are placed 300, 350, 400 and 500
        // ahead. The cap is checked once per batch, so 9 cars under a cap of 10 becomes 13.
        if (NoOfVehiclesOnRoad < TotalTraffic)
        {
            GameObject INjectObject = (GameObject)Instantiate(trafficprefabs[UnityEngine.Random.Range(0, trafficprefabs.Length)].gameObject, transform.position, Quaternion.identity);
            INjectObject.transform.position = new Vector3(UnityEngine.Random.Range(55f, 70f), 0, transform.position.z + 300);
            NoOfVehiclesOnRoad++;
            INjectObject = (GameObject)Instantiate(trafficprefabs[UnityEngine.Random.Range(0, trafficprefabs.Length)].gameObject, transform.position, Quaternion.identity);
            INjectObject.transform.position = new Vector3(UnityEngine.Random.Range(55f, 70f), 0, transform.position.z + 350);
            NoOfVehiclesOnRoad++;
            INjectObject = (GameObject)Instantiate(trafficprefabs[UnityEngine.Random.Range(0, trafficprefabs.Length)].gameObject, transform.position, Quaternion.identity);
            INjectObject.transform.position = new Vector3(UnityEngine.Random.Range(55f, 70f), 0, transform.position.z + 400);
            NoOfVehiclesOnRoad++;
            INjectObject = (GameObject)Instantiate(trafficprefabs[UnityEngine.Random.Range(0, trafficprefabs.Length)].gameObject, transform.position, Quaternion.identity);
            INjectObject.transform.position = new Vector3(UnityEngine.Random.Range(55f, 70f), 0, transform.position.z + 500);
            NoOfVehiclesOnRoad++;
        }
        if (ECDGlobalVariables.EndLessMode)
        {
            // Endless mode adds one enemy car per pass, up to 2 as counted by
            // NoOfVehiclesOnRoadenemy.
            if (NoOfVehiclesOnRoadenemy < 2)
            {
                GameObject INjectObject = (GameObject)Instantiate(EnemyCar.gameObject, transform.position, Quaternion.identity);
                INjectObject.transform.position = new Vector3(UnityEngine.Random.Range(55f, 70f), 0.4984907f, transform.position.z + 400);
                NoOfVehiclesOnRoadenemy++;
            }
        }

	}

		// Beyond z 5500, each moving pass also drops one random bush or tree at x 0 to 42 and one
		// at x 80 to 115, both outside the 52 to 73 driving range.
		if(transform.position.z > 5500 && speed > 1 ){
        // RoadAndGrass
        GameObject INjectObject2 = (GameObject)Instantiate(Bushes_Trees[UnityEngine.Random.Range(0, Bushes_Trees.Length)].gameObject, transform.position, Quaternion.identity);
        INjectObject2.transform.position = new Vector3(UnityEngine.Random.Range(0f, 42f), 0, transform.position.z+200);
        INjectObject2 = (GameObject)Instantiate(Bushes_Trees[UnityEngine.Random.Range(0, Bushes_Trees.Length)].gameObject, transform.position, Quaternion.identity);
        INjectObject2.transform.position = new Vector3(UnityEngine.Random.Range(80f, 115f), 0, transform.position.z + 210);
	}
        Invoke("VehivleInstantiate", Spawningtime);
    }

    void collisionenterwithtraffic()
    {
        Collision_Sound.Play();
        ECDGlobalVariables.CarCollided = false;
        // Outside Time Trial and Endless, any crash ends the game after 1 s. Endless ends it only
        // when PlayerHealth.HP is 20 or less and otherwise calls ReduceHealth(20). Time Trial only
        // stops the car.
        if (!ECDGlobalVariables.TimeTrialMood && !ECDGlobalVariables.EndLessMode)
        {
            Invoke("CrashGameOver", 1.0f);
        }
        else if(ECDGlobalVariables.EndLessMode){
            if(gameObject.GetComponent<PlayerHealth>().HP <= 20){
        Invoke("CrashGameOver", 1.0f);
    }
    else{
			gameObject.GetComponent<PlayerHealth>().ReduceHealth(20);
		}
	}

        // Every crash zeroes speed, so the car restarts from rest, and plays the attached
        // Animation.
        speed = 0;
        gameObject.GetComponent<Animation>().Play();

        

    }

    void CrashGameOver()
    {
        ECDGlobalVariables.isGameover = true;
        // Needs an active object named Text_Msg with a Text component, since GameObject.Find
        // returns null otherwise.
        GameObject.Find("Text_Msg").GetComponent<Text>().text = "You Crashed with Traffic";
    }

	
    /// <summary>
    /// Sets the visibility of all child renderers, then repeats with the same state every 0.2 s
    /// until i reaches 5; called with i = 0 it runs five times over 0.8 s.
    /// </summary>
    public void Hidden(bool isHidden,int i)
    {
        Renderer[] renders = gameObject.GetComponentsInChildren<Renderer>();
        foreach (Renderer render in renders)
        {
            render.enabled = !isHidden;
        }
        i++;
        if (i < 5)
        {
            hiddenState = isHidden;
            hiddenCount = i;
            Invoke("HiddenAgain", .2f);
        }
    }
    // Invoke takes no arguments, so the repeat reads them from these fields.
    private bool hiddenState;
    private int hiddenCount;
    void HiddenAgain()
    {
        Hidden(hiddenState, hiddenCount);
    }
	/// <summary>
	/// Hides the earned-bullets image shown by the side-ray award in Update.
	/// </summary>
	void HideMe(){
		BulletEarnedImage.gameObject.SetActive(false);
	}

}
