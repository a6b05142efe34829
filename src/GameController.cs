/*
 * Runs one driving session, started by Engine. After the start clip's length, each frame adds
 * distance from the car's speed, updates the speedometer, gear and fuel gauge, burns fuel by
 * distance and respawns jerrycans. An empty tank ends the run and saves the best distance, plus a
 * running total that the shop spends as cash.
 */
using UnityEngine;

public class GameController : MonoBehaviour
{
    public static GameController Instance;

    public CarController carController;
	public GameObject[] carModels;
	public float carSpeed;
	public float totalDistance;
	public float currentDistance;
	public int carGear;

	private GameSettings gameSettings;
	private GameUIController ui;
	private float distance;
	private float delayStart;
	
	public GameObject carDummy;
	public AudioClip startEngine;
	public bool isStart;
	
	public float fuel;
	public float factor;
	public float jerrycan;
    public AudioClip fuelSound;
    public UISprite fuelFill;
    
    public GameObject jerrycanPrefab;
    public Transform[] spawnPoints;
    public float spawnDelay;
    private float spawnTimer;

    public UILabel score;

    public GameObject endGame;
	

    void Awake()
    {
        Instance = this;
    }

	void Start ()
    {
        ui = GameUIController.Instance;
		gameSettings = GameSettings.Instance;

		totalDistance = PlayerPrefs.GetInt(gameSettings.totalDistancePrefName, 0);
		currentDistance = 0f;
		
		// selectedCar indexes carModels, so it must be below that array's length.
		carModels[gameSettings.selectedCar].SetActive(true);
        
        FirstSpawnFuel();
        spawnTimer = 200f;
	}

	void Update ()
    {
		if(isStart)
		{
			// The run waits out delayStart, which Engine sets to the start clip's length, before
			// the car dummy appears and anything is counted.
			if(delayStart > 0f)
			{
			    delayStart-=Time.deltaTime;
			}
			else
			{
				if (!carDummy.activeSelf)
				{
					carDummy.SetActive(true);
				}
				
				// Order matters: UpdateDistance sets distance, which UpdateFuel burns in the same
				// frame, and UpdateSpeed sets carSpeed, which UpdateGear reads.
				UpdateDistance();
				UpdateSpeed();
				UpdateGear();
				UpdateFuel();
                SpawnNewFuel();
			}
		}
	}

    void FirstSpawnFuel()
    {
        foreach (Transform spawnPoint in spawnPoints)
        {
            Instantiate(jerrycanPrefab, spawnPoint.position, Quaternion.identity);
        }
    }

    void SpawnNewFuel()
    {
        if (spawnTimer > 0)
        {
            spawnTimer -= Time.deltaTime;
        }
        else
        {
            int spawnPoint = Random.Range(0, spawnPoints.Length);

            // If something lies within 1 unit of the chosen point, the timer stays expired, so
            // another random point is tried next frame.
            if (!Physics.CheckSphere(spawnPoints[spawnPoint].position, 1f))
            {
                Instantiate(jerrycanPrefab, spawnPoints[spawnPoint].position, Quaternion.identity);
                spawnTimer = spawnDelay;
            }
        }
    }

    void UpdateDistance()
    {
        // Speed is made positive, so reversing also counts; 20 units per second over 0.05 s adds
        // 1.
        distance = Mathf.Abs(carController.CurrentSpeed * Time.deltaTime);
        currentDistance += distance;

        ui.UpdateDistanceLabel((int)currentDistance);
        score.text = "Score: " + (int)currentDistance;
    }

	void UpdateSpeed()
    {
		carSpeed = carController.CurrentSpeed;
		ui.UpdateSpeedometer(carSpeed);
	}

	void UpdateGear()
    {
		carGear = carController.GearNum;
		ui.UpdateGearLabel(carGear, carSpeed);
	}

	void UpdateFuel()
    {
        // With factor 0.01, moving 2 units burns 0.02 of a tank; fuel doubles as the gauge's 0 to
        // 1 fill.
        fuel -= distance * factor;
        fuelFill.fillAmount = fuel;
        if (fuel < 0)
        {
            GameOver();
        }
	}

    public void AddFuel()
    {
        // A jerrycan value of 0.3 adds between 0.2 and 0.4, capped at a full tank of 1.
        fuel += jerrycan + Random.Range(-0.1f, 0.1f);
        if (fuel > 1)
        {
            fuel = 1;
        }
    }

	public void Engine()
    {
		if(!isStart)
		{
			isStart = true;
            SFXScript.Instance.PlaySound(startEngine);
			delayStart = startEngine.length;
		}
	}

    public void GameOver()
    {
        isStart = false;
        carDummy.SetActive(false);
        endGame.SetActive(true);
        SaveRecords();
    }

    public void ShowBanner()
    {
        if (AdMob.Instance)
        {
            AdMob.Instance.ShowInterstitialBanner();
        }
    }

    public void SaveRecords()
    {
        if (currentDistance > totalDistance)
        {
            PlayerPrefs.SetInt(gameSettings.totalDistancePrefName, (int)currentDistance);
        }
        // Every run's distance is added to this total, which ShopController treats as the player's
        // cash.
        PlayerPrefs.SetInt(gameSettings.currentDistancePrefName, PlayerPrefs.GetInt(gameSettings.currentDistancePrefName) + (int)currentDistance);
    }
}
